/*
 * Takes a one-time snapshot of the fiscal registers in a DeviceState: cash, income, income-return
 * and expense totals, taxpayer number, registration number and shift number. Values are read only
 * in the constructor and the setters are private, so this object does not follow later changes to
 * the state.
 */
using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Регистры ФН: необнуляемые итоги по типам операций, наличные, ИНН, регистрационный номер, номер смены.
    /// </summary>
    internal class RegisterSet
    {
        public RegisterSet(DeviceState state)
        {
            var manager = state.CasheboxManager;
            CashTotal = manager.Cash;
            IncomeTotal = manager.Sums.Sell;
            IncomeReturnTotal = manager.Sums.ReturnSell;
            DebitTotal = manager.Sums.Buy;
            // D12 pads the taxpayer number with leading zeros to 12 digits, so 7701234567 becomes
            // 007701234567. Longer values stay unchanged.
            Inn = state.Metrics.Inn.ToString("D12");
            RegistrationNumber = state.RegistrationNumber;
            SessionNumber = state.Metrics.ShiftNumber;
        }

        public decimal CashTotal { get; private set; }

        /// <summary>Приход</summary>
        public decimal IncomeTotal { get; private set; }

        /// <summary>Возврат прихода</summary>
        public decimal IncomeReturnTotal { get; private set; }

        /// <summary>Расход</summary>
        public decimal DebitTotal { get; private set; }

        public string Inn { get; private set; }

        public string RegistrationNumber { get; private set; }

        public int SessionNumber { get; private set; }
    }
}
