using System;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Modes.Requests.Transaction.Closes.Close
{
    abstract class MoneyPlacementRequest : ModeRequest<RequestBody>
    {
        private decimal amount;

        protected MoneyPlacementRequest(Core core, Frame request) : base(core, request)
        {
            OnlyActiveModes.Add(DeviceMode.ShiftOpened);
            OnlyActiveModes.Add(DeviceMode.OfflineShiftOpened);
            OnlyActiveModes.Add(DeviceMode.TrainingShiftOpened);
            OnlyActiveModes.Add(DeviceMode.ServiceShiftOpened);
        }

        [JsonProperty("Type", JsonWrappingType.Number)]
        public abstract MoneyPlacementTypeEnum PlacementType { get; }
        [JsonProperty("Amount", JsonWrappingType.Number)]
        public decimal Amount { get => this.amount; private set => this.amount = value; }

        protected override void PreExecute()
        {
            base.PreExecute();

            switch (this.Core.SubMode)
            {
                case SubMode.PassiveOutOfPaper:
                case SubMode.ActiveOutOfPaper:
                    this.RaiseFatalEvent(FaultCode.NoPaper);
                    break;
                case SubMode.AfterActiveOutOfPaper:
                    this.RaiseFatalEvent(FaultCode.PrintingNotFinished);
                    break;
            }
        }

        protected override void TargetDeviceSpecificValidation()
        {
            base.TargetDeviceSpecificValidation();

            this.Amount = (decimal)this.InputResponse.ReadNumber(5) / this.Core.Device.Register.PointPosition.PowerRoot;
        }

        protected override void AfterPreExecute()
        {
            base.AfterPreExecute();

            if (this.Core.GetShiftMode() == DeviceMode.ShiftBlocked)
            {
                this.RaiseFatalEvent(FaultCode.ShiftBlocked);
            }

            switch (this.Amount)
            {
                case decimal.Zero:
                    this.RaiseFatalEvent(FaultCode.ZeroAmount);
                    break;
            }

            if (this.Amount > decimal.Zero)
            {
                return;
            }

            this.RaiseFatalEvent(FaultCode.NegativeAmount);
        }

        protected override void OriginalExecute()
        {
            var descriptor = this.Core.Device.Register;
            var logData = new CloseTransactionLogData
            {
                Type = this.PlacementType,
                Sum = this.Amount,
                TimeStamp = DateTime.Now
            };

            descriptor.AddLogEntry(logData);

            switch (this.Core.Device.Register.IsShiftOpen)
            {
                case true:
                    this.NextMode = DeviceMode.ShiftOpened;
                    break;
                default:
                    this.NextMode = DeviceMode.ShiftExpired;
                    break;
            }

            this.Core.PendingReceipt = null;
            this.Core.Device.Submit(this.Core.Device.Register.MoveToMode);
            this.Core.Device.Submit<MoneyPlacementRequest>(this);

            if (this.Core.Device[DAL.Protocol.Tags.PrinterErrorCodes] == 1)
            {
                this.PerformPaperFeed();
            }
        }

        private void PerformPaperFeed()
        {
            try
            {
                this.Core.Device.ExecutePaperFeed(0);
            }
            catch (Exception ex)
            {
                EventLogger.Warn("Не удалось сделать протяжку ленты. " + ex);
            }
        }

        protected override Frame SubProcess()
        {
            this.OutputRequest.Write(FaultCode.NoError.Code).Write(((ReceiptRequestBody)this.Body).DocumentType).Write((ulong)this.Core.Device.Register.GetReceiptNumber(), 2);

            return new Frame(this.Request.Header, this.OutputRequest.ToArray());
        }
    }
}
