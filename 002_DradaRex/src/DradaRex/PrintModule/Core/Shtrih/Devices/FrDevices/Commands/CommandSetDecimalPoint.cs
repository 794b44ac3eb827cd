using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using System;
using DradaRex.PrintModule.Core.Data;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Запись положения десятичной точки
    /// </summary>
    [IOInterceptor(0x20, "Запись положения десятичной точки", InterceptorType.None, "1.12")]
    internal class CommandSetDecimalPoint : Command<DeviceResult>
    {
        private Byte _position;

        public CommandSetDecimalPoint(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.Add(RequestFlags.ShiftClosed); }

        [DataContract("Position", DataContractTags.BinaryReverse)]
        public Byte Position { get { return _position; } private set { _position = value; } }

        protected override void ParseData()
        {
            base.ParseData();
            Position = FR.GetByte();
        }

        protected override void UpdateState()
        {
            base.UpdateState();
            FR.Zreport.ConnectionHandler.DecimalPoint.SetPrices(Position == 1);
        }

        protected override Command GetNextCommand()
        {
            return new Command(FR, StatusResult.OK);
        }
    }
}
