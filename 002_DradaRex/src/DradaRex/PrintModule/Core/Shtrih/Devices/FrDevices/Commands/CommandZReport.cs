using DradaRex.PrintModule.Core.Shtrih.Enums;
using ClassStatus = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Data;
using DradaRex.PrintModule.Core.Shtrih.OFD.Responses;
using DradaRex.Constants.Enums;
using DradaRex.Utils;


namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Суточный отчет с гашением
    /// </summary>
    [IOInterceptor(0x41, "Суточный отчет с гашением", InterceptorType.None, "1.12")]
    internal class CommandZReport : CommandDayReport
    {
        public CommandZReport(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.AddItem(RequestFlags.RequireSession).AddItem(RequestFlags.FiscalDay); }

        protected override void UpdateState()
        {
            _stateFlag = RequestFlags.OpenDocument;
            ZreportResponse zReport = FR.Zreport.ConnectionHandler.ZReport();
            if (zReport.Completed())
            {
                if (Enumerable.Any(zReport.Errors, error => error.Code == ApiErrorCode.InvalidStatus/*E12*/))
                    return;
                Exec(zReport.Errors.First());
            }
            FR.Zreport.Add(FR.Zreport.ConnectionHandler.ZReportResult);
            FR.Zreport.Add<CommandZReport>(this);
        }
    }
}
