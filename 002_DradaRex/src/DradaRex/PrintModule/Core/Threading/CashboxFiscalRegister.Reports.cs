using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core;

/// <summary>Документ отчёта смены для построителей отчётов на принтере чека (<see cref="ReportBuilder"/>)</summary>
internal partial class CashboxFiscalRegister
{
    /// <summary>Принтер чека кассы с настройками чека (таблица 1 ФР) и сведениями кассы</summary>
    public ReceiptContext CreateReportContext()
    {
        var content = new PrintContent(new CashboxReceiptPrinter(() => CashboxPrinter, OpenDrawer));
        var settings = new CheckModel(() => ((IEnumerable<FrTableRow>)Tables[1]).First());
        LayoutSession.State.Cashbox.RegistrationNumber = DeviceState.RegistrationNumber;
        return new ReceiptContext(new ReceiptPrinter(content, settings, LayoutSession.State));
    }
}
