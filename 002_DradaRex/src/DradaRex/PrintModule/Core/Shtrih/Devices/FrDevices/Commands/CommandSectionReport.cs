using DradaRex.PrintModule.Core.Data;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Отчёт по секциям
    /// </summary>
    [IOInterceptor(0x42, "Отчёт по секциям", InterceptorType.None, "1.12")]
    internal class CommandSectionReport : CommandZReportNoCleaning
    {
        public CommandSectionReport(FiscalRegister fr, Command awaiter) : base(fr, awaiter)
        {
            _requestFlags.Clear();
            _requestFlags.AddItem(RequestFlags.RequireSession).AddItem(RequestFlags.FiscalDay);
        }
    }
}
