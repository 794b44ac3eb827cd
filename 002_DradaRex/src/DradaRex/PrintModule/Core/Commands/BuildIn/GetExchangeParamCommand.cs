#region Using Directives

using System.Linq;
using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Utils.Extensions;

#endregion

namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Чтение параметров обмена
    /// </summary>
    [FrInfo(0x0015, "Чтение параметров обмена ФР", InterceptorType.None, "1.12")]
    class GetExchangeParamCommand : SimpleReportCommand<EmptyResponseCollection>
    {
        private byte port;

        [FrProp("Port", DataHelperType.Parsable)]
        public byte Port
        {
            get { return port; }
            set { port = value; }
        }

        public GetExchangeParamCommand(CommandQueue queue, MessageOut data) : base(queue, data)
        {
            FlagsNeeded.Add(FrCondition.ShiftOpened);
        }

        protected override void ExtractParams()
        {
            base.ExtractParams();
            Port = ExtractIntFromPassword();
        }

        protected override void ProcessRequest()
        {
            base.ProcessRequest();
            if (Port != 0)
            {
                AddMessage(Messages.PortUnavailable);
            }
        }

        protected override MessageOut GetAnswer()
        {
            var metr = FR.InfoExchange;
            return new MessageOut(data.Command, new Payload().Add(Messages.NoError.Code)
                .Add(MapBaudRateEnumToInt(metr.BaudRate))
                .Add(MapTimeoutIntToByte((int)metr.Timeout))
                .Bytes);
        }

        private static byte MapBaudRateEnumToInt(BaudRates baudRate)
        {
            var br = System.Enum.GetValues(typeof(BaudRates))
                .OfType<BaudRates>()
                .ToArray();

            return (byte)(System.Array.FindIndex(br,
                o => o == baudRate));
        }

        /// <summary>
        /// Таймаут в миллисекундах
        /// </summary>
        protected static byte MapTimeoutIntToByte(int tm)
        {
            if (tm <= 150)
            {
                return (byte)tm;
            }
            if (tm <= 15000)
            {
                return (byte)(150 + System.Math.Floor((decimal)(tm - 150)/150));
            }
            if (tm <= 105000)
            {
                return (byte)(249 + System.Math.Floor((decimal)(tm - 15000)/15000));
            }
            return 255;
        }
    }
}
