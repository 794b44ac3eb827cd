/*
 * Reports the cash in the emulated register by reading one money register through the shared check
 * service.
 */
using DradaRex.PrintModule.Core.Contracts;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Services.Driver
{
    internal partial class DriverService
    {
        /// <summary>Наличные в кассе: денежный регистр 241 ФР</summary>
        decimal GetSumInCashbox()
        {
            // GetAmount looks up only key.Register, so the cash register number alone picks the
            // value.
            return _checkService.GetAmount(new ReportFieldKey(ReportFiledEnum.Amount, ShtrihDevice.CashRegister)).Value;
        }
    }
}
