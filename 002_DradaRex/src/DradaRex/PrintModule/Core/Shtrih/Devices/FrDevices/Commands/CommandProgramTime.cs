using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using System;
using DradaRex.PrintModule.Core.Data;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Программирование времени
    /// </summary>
    [IOInterceptor(0x21, "Программирование времени", InterceptorType.None, "1.12")]
    internal class CommandProgramTime : Command<DeviceResult>
    {
        private Byte _hours;
        private Byte _min;
        private Byte _sec;

        public CommandProgramTime(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.AddItem(RequestFlags.OpenDocument).AddItem(RequestFlags.ShiftClosed).AddItem(RequestFlags.OpenCheck); }

        [DataContract("Hours", DataContractTags.BinaryReverse)]
        public Byte Hours { get { return _hours; } private set { _hours = value; } }

        [DataContract("Min", DataContractTags.BinaryReverse)]
        public Byte Min { get { return _min; } private set { _min = value; } }

        [DataContract("Sec", DataContractTags.BinaryReverse)]
        public Byte Sec { get { return _sec; } private set { _sec = value; } }

        protected override void ParseData()
        {
            base.ParseData();
            Hours = FR.GetByte();
            Min = FR.GetByte();
            Sec = FR.GetByte();
        }

        protected override Command GetNextCommand()
        {
            return new Command(FR, StatusResult.OK);
        }
    }
}
