using System;
using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Core.Enums
{
    [Flags]
    public enum StatusFlags : byte
    {
        None = 0,
        Flag1 = 1,
        Flag2 = 2,
        Flag1And2 = 3,
        Flag3 = 4,
        Flag4 = 8,
        Flag5 = 16,
        Flag6 = 32,
        Flag7 = 64,
        Flag8 = 128,
    }

    internal enum ToggleEnum : byte
    {
        Off = 0,
        On = 1,
    }

    public enum BinaryStateEnum : byte
    {
        No = 0,
        Yes = 1,
    }

    public enum NumberingModeEnum
    {
        [Display(Name = "Чек")]
        Check = 0,
        [Display(Name = "Смена")]
        Shift = 1,
        [Display(Name = "Последняя смена")]
        LastShift = 2,
        [Display(Name = "Абсолютное")]
        Absolute = 3,
        [Display(Name = "Нет")]
        None = 4,
    }

    [Flags]
    public enum PrintTargetFlags : byte
    {
        ControlTape = 1,
        ReceiptTape = 2,
        SlipDocument = 4,
    }

    public static class ProtocolVersions
    {
        public const string Version112 = "1.12";
        public const string Version116 = "1.16";
    }

    public static class PrintOptionKeys
    {
        public const string PrintTicketQr = "PrintTicketQR";
        public const string PrintOfdTicketQr = "PrintOfdTicketQR";
        public const string PrintMibevioQr = "PrintMibevioQR";
        public const string PrintWithoutVat = "PrintWithoutVat";
    }
}
