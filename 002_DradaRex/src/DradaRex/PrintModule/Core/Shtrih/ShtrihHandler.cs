using DradaRex.PrintModule.Core.Shtrih.Commands;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Повтор документа: дубликат последнего закрытого чека, как его напечатала раскладка, на принтере кассы.
    /// </summary>
    internal static class ShtrihHandler
    {
        public static void GetInfoFromLastFiscalMessage(IShtrihInProc client, DeviceState state)
        {
            var receipt = ((CashboxFiscalRegister)client).CreateReceiptContext();
            DuplicatePrinter.PrintDuplicate(receipt, state.LastDocument);
            receipt.Printer.Cut(PaperCutType.Full);
        }
    }
}
