using DradaRex.PrintModule.Core.Shtrih.Devices.Printers.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using System;
using DradaRex.PrintModule.Core.Data;
using System.Diagnostics;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Чтение таблицы
    /// </summary>
    [IOInterceptor(0x1f, "Чтение таблицы", InterceptorType.None, "1.12")]
    internal class CommandReadTable : CommandFieldByIndex
    {
        private Byte[] _value;

        public CommandReadTable(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.AddItem(RequestFlags.RequireConnection); }

        protected override void UpdateState()
        {
            base.UpdateState();
            _value = Field.GetValue();
        }

        protected override Command GetNextCommand()
        {
            return new Command(FR, StatusResult.OK, _value);
        }

        protected override void Dump(Command command)
        {
            Logger.Debug("Value: " + Convert.ToBase64String(_value));
        }
    }
}
