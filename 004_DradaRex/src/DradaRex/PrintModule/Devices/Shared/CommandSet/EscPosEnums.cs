using System;

namespace DradaRex.PrintModule.Devices.Shared.CommandSet
{
    /// <summary>Выравнивание (ESC a n)</summary>
    internal enum Justification : byte
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    /// <summary>Масштаб символа по ширине или высоте (GS !)</summary>
    internal enum CharacterScale : byte
    {
        Normal = 0,
        Double = 1
    }

    /// <summary>Шрифт (ESC M n)</summary>
    internal enum CharacterFont : byte
    {
        FontA = 0,
        FontB = 1
    }

    /// <summary>Подчёркивание (ESC - n)</summary>
    internal enum UnderlineMode : byte
    {
        Off = 0,
        Thin = 1,
        Thick = 2
    }

    /// <summary>Режим растра (ESC * m)</summary>
    internal enum BitImageMode : byte
    {
        SingleDensity8Dot = 0,
        DoubleDensity8Dot = 1,
        SingleDensity24Dot = 32,
        DoubleDensity24Dot = 33
    }

    /// <summary>Запрос состояния в реальном времени (DLE EOT n)</summary>
    internal enum StatusRequest : byte
    {
        PrinterStatus = 1,
        OfflineStatus = 2,
        ErrorStatus = 3,
        PaperRollStatus = 4
    }

    /// <summary>Байт ответа на запрос состояния</summary>
    internal enum StatusResponse : byte
    {
    }

    /// <summary>Состояние принтера (DLE EOT 1)</summary>
    [Flags]
    internal enum PrinterStatusFlags : byte
    {
        DrawerKickOutHigh = 0x04,
        Offline = 0x08,
        WaitingForOnlineRecovery = 0x20,
        PaperFeedButtonPressed = 0x40
    }

    /// <summary>Причина офлайна (DLE EOT 2)</summary>
    [Flags]
    internal enum OfflineStatusFlags : byte
    {
        CoverOpen = 0x04,
        PaperFedByButton = 0x08,
        StoppedByPaperEnd = 0x20,
        ErrorOccurred = 0x40
    }

    /// <summary>Ошибки (DLE EOT 3)</summary>
    [Flags]
    internal enum ErrorStatusFlags : byte
    {
        MechanicalError = 0x04,
        AutoCutterError = 0x08,
        UnrecoverableError = 0x20,
        AutoRecoverableError = 0x40
    }

    /// <summary>Датчики рулона (DLE EOT 4)</summary>
    [Flags]
    internal enum PaperRollStatusFlags : byte
    {
        NearEndSensor1 = 0x04,
        NearEndSensor2 = 0x08,
        PaperEndSensor1 = 0x20,
        PaperEndSensor2 = 0x40
    }

    /// <summary>Кодовая страница принтера</summary>
    internal enum PrinterCodePage
    {
        Pc437,
        Pc850,
        Pc860,
        Pc863,
        Pc865,
        Pc866,
        Wpc1258,
        Pc858,
        Utf8
    }
}
