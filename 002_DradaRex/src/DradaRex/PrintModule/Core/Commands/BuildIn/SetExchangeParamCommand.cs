#region Using Directives

using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih.Enums;

#endregion

namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Установка параметров обмена
    /// </summary>
    [FrInfo(0x0014, "Установка параметров обмена", InterceptorType.None, "1.12")]
    class SetExchangeParamCommand : SimpleReportCommand<EmptyResponseCollection>
    {
        private byte port;
        private byte baudRate;
        private byte timeout;

        [FrProp("Port", DataHelperType.Parsable)]
        public byte Port
        {
            get { return port; }
            private set { port = value; }
        }

        [FrProp("BaudRate", DataHelperType.Parsable)]
        public byte BaudRate
        {
            get { return baudRate; }
            private set { baudRate = value; }
        }

        [FrProp("Timeout", DataHelperType.Parsable)]
        public byte Timeout
        {
            get { return timeout; }
            private set { timeout = value; }
        }

        public SetExchangeParamCommand(CommandQueue queue, MessageOut data) : base(queue, data)
        {
            FlagsNeeded.Add(FrCondition.ShiftOpened);
        }

        protected override void ExtractParams()
        {
            base.ExtractParams();

            Port = ExtractIntFromPassword();
            BaudRate = ExtractIntFromPassword();
            Timeout = ExtractIntFromPassword();
        }

        protected override MessageOut GetAnswer()
        {
            return new MessageOut(data.Command, new Payload().Add(Messages.NoError.Code).Bytes);
        }
    }
}
