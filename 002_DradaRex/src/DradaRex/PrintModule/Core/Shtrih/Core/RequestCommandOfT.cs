namespace DradaRex.PrintModule.Core.Shtrih.Core
{
    /// <summary>
    /// Команда над эмулятором ФР с запросом <typeparamref name="TRequest"/>: номер оператора по паролю.
    /// </summary>
    internal abstract class RequestCommand<TRequest> : RequestCommand where TRequest : OperatorRequest, new()
    {
        protected RequestCommand(DeviceEmulator device, CommandFrame frame)
            : base(device, frame)
        {
            Request = new TRequest();
        }

        /// <summary>Запрос</summary>
        protected new TRequest Request { get; private set; }

        protected override void ReadRequest()
        {
            base.ReadRequest();
            Request.OperatorNumber = OperatorNumber;
        }
    }

    /// <summary>
    /// Состояние чека эмулятора ФР.
    /// </summary>
    internal static class DeviceEmulatorExtensions
    {
        /// <summary>Открыт ли чек</summary>
        public static Enums.ReceiptState GetReceiptState(this DeviceEmulator device)
        {
            return ((ShtrihDevice)device).DeviceState.NotEmptyReceiptIsPrinted ? Enums.ReceiptState.Opened : Enums.ReceiptState.Closed;
        }
    }
}
