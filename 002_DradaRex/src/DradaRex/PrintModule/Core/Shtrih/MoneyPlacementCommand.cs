/*
 * Handles cash-in and cash-out. ReadRequest decodes the 5-byte amount into rubles. Perform then
 * sends the operation to the cloud and applies it to the local cash state. Subclasses supply only
 * MoneyPlacementType. Sum is set only in ReadRequest, so ReadRequest must run before Perform.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.ShtrihEnums;
using DradaRex.ServiceContracts;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Внесение или выплата (сумма — 5 байт): операция уходит в облако, наличные в кассе — из его ответа.
    /// </summary>
    internal abstract class MoneyPlacementCommand : CashOperationCommand
    {
        protected MoneyPlacementCommand(DeviceEmulator device, CommandFrame frame)
            : base(device, frame)
        {
        }

        /// <summary>Вид операции</summary>
        public abstract MoneyPlacementTypeEnum MoneyPlacementType { get; }

        /// <summary>Сумма в рублях</summary>
        public decimal Sum { get; private set; }

        protected override void ReadRequest()
        {
            base.ReadRequest();
            // GetMoney(5) reads the raw 5-byte amount, and dividing by the register multiplier
            // gives rubles: with a multiplier of 100, a raw value of 15000 becomes 150.00.
            Sum = Device.GetMoney(5) / Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier;
        }

        protected override void Perform()
        {
            // The cast throws InvalidCastException when the device is not a CashboxFiscalRegister.
            var kkt = (CashboxFiscalRegister)Device;
            CloudApiResult<Model.Responses.MoneyPlacementResponse> response;
            try
            {
                response = kkt.feobdi.hnlvmw.PlaceMoney(kkt.feobdi.qfclmw, MoneyPlacementType, Sum);
            }
            catch (ApiException e)
            {
                AppLog.WriteWarning("Облако недоступно: {0}", e.Message);
                // When the cloud cannot be reached, the register reports an exchange error, and
                // the return leaves the local cash state unchanged.
                SetError((ErrorCode)ResultCode.ExchangeError.Code);
                return;
            }
            if (response.donugd())
            {
                AppLog.WriteWarning("Облако отказало в операции {0} на {1}: {2}", MoneyPlacementType, Sum, response.Errors[0].Text);
                // Only the first cloud error is logged, and its code is mapped through
                // FromApiError to the register's error code.
                SetError((ErrorCode)ResultCode.FromApiError(response.Errors[0].Code).Code);
            }
            // The local cash state receives both the requested Sum and the sum reported in the
            // cloud's response.
            kkt.DeviceState.CasheboxManager.PlaceMoney(MoneyPlacementType, Sum, response.Data.Sum);
        }
    }
}
