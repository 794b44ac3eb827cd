using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Modes.Requests.Transaction.Closes.Close
{
    abstract class CloseReceiptRequest<TRequest> : ModeRequest<TRequest> where TRequest : RequestBody
    {
        private OperationResult result;
        protected abstract OperationResult PerformOperation();

        protected CloseReceiptRequest(Core core, Frame request)
            : base(core, request)
        {
            this.OnlyActiveModes.Add(DeviceMode.ReceiptOpened);
        }

        protected OperationResult Result { get => this.result; set => this.result = value; }

        protected override void OriginalExecute()
        {
            base.OriginalExecute();

            this.Result = this.ExecuteOperation();
        }

        protected override Frame SubProcess() => new Frame(this.Request.Header, new byte[] { this.Result.ErrorCode, ((ReceiptRequestBody)this.Body).DocumentType });

        protected OperationResult ExecuteOperation()
        {
            try
            {
                return this.PerformOperation();
            }
            catch (DeviceOperationException exception)
            {
                EventLogger.Warn("Закрытие чека. Ошибка " + exception);

                return new OperationResult
                {
                    ErrorCode = (byte)(DeviceErrors.GetFaultCode(exception) ?? FaultCode.OperationFailed.Code)
                };
            }
            catch (Exception exception)
            {
                EventLogger.Warn("Закрытие чека. Ошибка составления структуры TLV " + exception);

                return new OperationResult { ErrorCode = FaultCode.OperationFailed.Code };
            }
        }
    }
}
