using System.Globalization;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Commands;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Повтор документа: копия последнего закрытого чека на принтере ФР.
    /// </summary>
    internal static class ShtrihHandler
    {
        public static void GetInfoFromLastFiscalMessage(IShtrihInProc client, DeviceState state)
        {
            var printer = ((ShtrihPrinter)client).Printer;
            var start = state.LastReceipt.OfType<TransactionStartItem>().First();
            printer.PrintText("КОПИЯ " + start.OperationType, true);
            foreach (var item in state.LastReceipt)
            {
                var position = item as SaleItem;
                if (position != null)
                {
                    printer.PrintText(position.Text, true);
                    printer.PrintText(string.Format(CultureInfo.InvariantCulture, "{0:0.###} x {1:0.00} = {2:0.00}", position.Quantity, position.Price, position.Amount), true);
                }
                var adjustment = item as AdjustmentItem;
                if (adjustment != null)
                    printer.PrintText(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00}", adjustment.Type == ModifierTypeEnum.Discount ? "СКИДКА" : "НАДБАВКА", adjustment.Amount), true);
            }
            var total = state.LastReceipt.OfType<SaleItem>().Sum(i => i.Amount) + state.LastReceipt.OfType<AdjustmentItem>().Sum(i => i.Amount);
            printer.PrintText(string.Format(CultureInfo.InvariantCulture, "ИТОГ ={0:0.00}", total), true);
            printer.CutAfterReceipt(PaperCutType.Full);
        }
    }
}
