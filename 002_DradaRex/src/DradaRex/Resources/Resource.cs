/*
 * Holds constant Russian error texts for receipt checks. Two of them take {0} and {1}, and
 * ReceiptProcessingErrorText ends with a colon and space.
 */
namespace DradaRex.Resources
{
    /// <summary>Тексты ошибок разбора чека перехватчиком</summary>
    internal static class Resource
    {
        public const string VatRateNotExistsErrorText = "Ставки НДС из чека нет среди ставок кассы";

        /// <summary>
        /// {0} is the VAT taken from the receipt, and {1} is the calculated VAT.
        /// </summary>
        public const string VatCalculationDoesNotMatchPressuresText = "НДС в чеке {0} не равен рассчитанному {1}";

        public const string ReceiptSumAndCalculatedSumDoNotMatchErrorText = "Сумма позиций {0} не равна сумме чека {1}";

        public const string ReceiptProcessingErrorText = "Ошибка разбора чека: ";
    }
}
