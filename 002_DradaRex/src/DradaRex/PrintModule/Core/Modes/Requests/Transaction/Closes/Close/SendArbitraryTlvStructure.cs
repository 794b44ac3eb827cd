using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Modes.Requests.Transaction.Closes.Close
{
    [JsonRequest(0xFF0C, "Передать произвольную TLV структуру", InterceptorType.None, "1.16")]
    class SendArbitraryTlvStructure : ModeRequest<RequestBody>
    {
        private byte[] transactionBytes;
        private Tlv transactionLine;

        public SendArbitraryTlvStructure(Core core, Frame request) : base(core, request)
        {
            this.OnlyActiveModes.Add(DeviceMode.ReceiptOpened);
        }

        public byte[] TransactionBytes { get => this.transactionBytes; private set => this.transactionBytes = value; }

        [JsonProperty("Tag", JsonWrappingType.String)]
        public Tlv TransactionLine { get => this.transactionLine; private set => this.transactionLine = value; }

        protected override void TargetDeviceSpecificValidation()
        {
            base.TargetDeviceSpecificValidation();

            this.TransactionBytes = this.InputResponse.ReadBytes();

            this.TransactionLine = TlvParser.Parse(this.TransactionBytes);
        }

        protected override Frame SubProcess() => new Frame(this.Request, FaultCode.NoError);
    }
}
