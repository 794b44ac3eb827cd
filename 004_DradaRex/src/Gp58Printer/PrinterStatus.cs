using System;

namespace Gp58Printer
{
    /// <summary>Восемь битов байта состояния, младший — Bit0</summary>
    class StatusBits
    {
        public Boolean Bit0 { get; set; }
        public Boolean Bit1 { get; set; }
        public Boolean Bit2 { get; set; }
        public Boolean Bit3 { get; set; }
        public Boolean Bit4 { get; set; }
        public Boolean Bit5 { get; set; }
        public Boolean Bit6 { get; set; }
        public Boolean Bit7 { get; set; }
    }

    /// <summary>Состояние принтера (DLE EOT 1)</summary>
    class PrinterState : StatusBits
    {
    }

    /// <summary>Причина «не в сети» (DLE EOT 2)</summary>
    class OfflineState : StatusBits
    {
    }

    /// <summary>Ошибки (DLE EOT 3)</summary>
    class ErrorState : StatusBits
    {
    }

    /// <summary>Датчики бумаги (DLE EOT 4)</summary>
    class PaperState : StatusBits
    {
    }

    /// <summary>Общее состояние (DLE EOT 0)</summary>
    class GeneralState : StatusBits
    {
    }

    /// <summary>Пятый байт состояния реального времени</summary>
    class ExtendedState : StatusBits
    {
    }

    /// <summary>Режим принтера</summary>
    class PrinterMode : StatusBits
    {
    }

    /// <summary>Настройки принтера: плотность и биты 3–15</summary>
    class DeviceSettings
    {
        public PrintDensity Density { get; set; }
        public Boolean Bit3 { get; set; }
        public Boolean Bit4 { get; set; }
        public Boolean Bit5 { get; set; }
        public Boolean Bit6 { get; set; }
        public Boolean Bit7 { get; set; }
        public Boolean Bit8 { get; set; }
        public Boolean Bit9 { get; set; }
        public Boolean Bit10 { get; set; }
        public Boolean Bit11 { get; set; }
        public Boolean Bit12 { get; set; }
        public Boolean Bit13 { get; set; }
        public Boolean Bit14 { get; set; }
        public Boolean Bit15 { get; set; }
    }

    /// <summary>Байты состояния реального времени: принтер, «не в сети», ошибки, бумага, дополнительный</summary>
    class RealtimeState
    {
        public PrinterState Printer { get; set; }
        public OfflineState Offline { get; set; }
        public ErrorState Error { get; set; }
        public PaperState Paper { get; set; }
        public ExtendedState Extended { get; set; }
    }

    /// <summary>Ответ на запрос состояния: номер, режим, настройки, код ошибки и состояние реального времени</summary>
    class PrinterStatus
    {
        public Byte Id { get; set; }
        public PrinterMode Mode { get; set; }
        public DeviceSettings Settings { get; set; }
        public ErrorCode Error { get; set; }
        public RealtimeState State { get; set; }
    }

    /// <summary>Код ошибки принтера: старший и младший байт</summary>
    class ErrorCode
    {
        public Byte Major { get; set; }
        public Byte Minor { get; set; }

        public Boolean Matches(ErrorCode other)
        {
            return other != null && Major == other.Major && Minor == other.Minor;
        }
    }

    class PrinterErrorException : Exception
    {
        public PrinterErrorException(ErrorCode error)
            : base(String.Format("GP-58: ошибка {0:X2} {1:X2}", error.Major, error.Minor))
        {
            Error = error;
        }

        public ErrorCode Error { get; private set; }
    }
}
