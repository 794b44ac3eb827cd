using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.ServiceContracts.Cashbox.Tickets;

/// <summary>
/// Дубликат последнего чека (повтор документа 0x8C): напечатанный чек раскладывается ещё раз в текст со шрифтами строк
/// (<see cref="TextCapturePrinter"/>) и сохраняется в состоянии ФР; дубликат печатает <see cref="DuplicatePrinter"/> на принтере кассы.
/// </summary>
internal partial class CashboxFiscalRegister
{
    private TextCapturePrinter textPrinter;
    private CheckTemplateCooker textLayout;

    private void CreateTextLayout(PrintingFormatSettings printingFormatSettings)
    {
        textPrinter = new TextCapturePrinter(new CashboxReceiptPrinter(() => CashboxPrinter, OpenDrawer));
        textLayout = new CheckTemplateCooker(new ContentFactory(new PrintContent(textPrinter), CreateCheckModel(), LayoutSession), printingFormatSettings ?? new PrintingFormatSettings());
    }

    private CheckModel CreateCheckModel()
    {
        return new CheckModel(() => ((IEnumerable<FrTableRow>)Tables[1]).First());
    }

    /// <summary>Раскладывает закрытый чек в текст, как его напечатала раскладка кассы, и сохраняет для дубликата</summary>
    private void SaveReceipt(CheckOperationBase check, TicketResponse ticket)
    {
        var layout = Layout;
        textPrinter.Clear();
        Layout = textLayout;
        try
        {
            PrintReceipt(check, ticket);
        }
        finally
        {
            Layout = layout;
        }
        DeviceState.LastDocument = new SavedReceipt { Text = textPrinter.Text.ToString(), Commands = textPrinter.Commands.ToString() };
    }

    /// <summary>Документ дубликата на принтере кассы</summary>
    public ReceiptContext CreateReceiptContext()
    {
        return new ReceiptContext(new ReceiptPrinter(new PrintContent(new CashboxReceiptPrinter(() => CashboxPrinter, OpenDrawer)), CreateCheckModel(), LayoutSession.State));
    }
}
