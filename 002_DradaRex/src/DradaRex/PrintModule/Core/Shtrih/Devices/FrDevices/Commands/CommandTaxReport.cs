using DradaRex.PrintModule.Core.Data;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Отчёт по налогам
    /// </summary>
    [IOInterceptor(0x43, "Отчёт по налогам", InterceptorType.None, "1.12")]
    internal class CommandTaxReport : CommandZReportNoCleaning
    {
        public CommandTaxReport(FiscalRegister fr, Command awaiter) : base(fr, awaiter)
        {
            _requestFlags.Clear();
            _requestFlags.AddItem(RequestFlags.RequireSession).AddItem(RequestFlags.FiscalDay);
        }
    }
}
