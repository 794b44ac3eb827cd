using System;

namespace DradaRex.PrintModule.Devices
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
        EightDotSingleDensity = 0,
        EightDotDoubleDensity = 1,
        TwentyFourDotSingleDensity = 32,
        TwentyFourDotDoubleDensity = 33,
        DoubleDensity24Dot = TwentyFourDotDoubleDensity,
        Dots24DoubleDensity = TwentyFourDotDoubleDensity
    }

    /// <summary>Режим печати (ESC !): шрифт B, жирный, двойная высота и ширина, подчёркивание</summary>
    [Flags]
    internal enum PrintModes : byte
    {
        None = 0,
        FontB = 0x01,
        Emphasized = 0x08,
        DoubleHeight = 0x10,
        DoubleWidth = 0x20,
        Underline = 0x80
    }

    /// <summary>Международный набор символов (ESC R n)</summary>
    internal enum InternationalCharacterSet : byte
    {
        Usa = 0
    }

    /// <summary>Плотность печати (GS | n)</summary>
    internal enum PrintDensity : byte
    {
    }

    /// <summary>Режим датчика (GS p)</summary>
    internal enum SensorMode : byte
    {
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
}
