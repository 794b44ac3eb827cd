namespace DradaRex.PrintModule.Core.Helpers.Shtrih
{
    internal enum ReportEgaisModeEnum
    {
        Default = 0,
        Items = 1,
        Excise = 2,
    }

    public enum FrPrintEventEnum
    {
        QrPrinted = 0,
        NoCheckEndsUnset = 1,
        NoController = 2,
        NoReceipts = 3,
        PaperJam = 4,
        InvalidExernal = 5,
        InvalidCheck = 6,
        EmptyCheck = 7,
        InvalidDealerNumber = 8,
        NoTaxSystem = 9,
        QrPrintError = 10,
        CommonCorrectionError = 11,
        TooManyCorrections = 12,
        UnsupportedPaymentMethod = 13,
        FirmwareError = 14,
        InvalidCommand = 15
    }
}
