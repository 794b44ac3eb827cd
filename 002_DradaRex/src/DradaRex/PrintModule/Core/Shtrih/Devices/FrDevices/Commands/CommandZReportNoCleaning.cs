using ClassStatus = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using DradaRex.PrintModule.Core.Shtrih.Data;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Constants.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Суточный отчет без гашения
    /// </summary>
    [IOInterceptor(0x40, "Суточный отчет без гашения", InterceptorType.None, "1.12")]
    internal class CommandZReportNoCleaning : CommandDayReport
    {
        public CommandZReportNoCleaning(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.AddItem(RequestFlags.RequireSession).AddItem(RequestFlags.FiscalDay).AddItem(RequestFlags.OpenDocument); }

        protected override void UpdateState()
        {
            var handler = FR.Zreport.ConnectionHandler;
            handler.XReport();
            FR.CurrentDocument = null;
            FR.Zreport.Add(FR.Zreport.ConnectionHandler.XReportResult);
            FR.Zreport.Add<CommandZReportNoCleaning>(this);
        }
    }
}
