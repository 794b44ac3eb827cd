using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using DradaRex.PrintModule.Core.Data;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Общее гашение
    /// </summary>
    [IOInterceptor(0x27, "Общее гашение", InterceptorType.None, "1.12")]
    internal class CommandCommonCancellation : Command<DeviceResult>
    {
        public CommandCommonCancellation(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.Add(RequestFlags.OpenDocument); }

        protected override Command GetNextCommand()
        {
            _stateFlag = RequestFlags.ShiftClosed;
            return new Command(FR, StatusResult.OK);
        }
    }
}
