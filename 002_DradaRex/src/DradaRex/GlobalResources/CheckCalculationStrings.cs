namespace DradaRex.GlobalResources
{
    /// <summary>
    /// Строки модуля печати для расчёта чека. Их тексты не поставлены: как у скрытых ключей ресурсов,
    /// значение строки — имя её свойства.
    /// </summary>
    internal static class CheckCalculationStrings
    {
        public static string PrintModuleStrings_Operation_DefaultName
        {
            get { return nameof(PrintModuleStrings_Operation_DefaultName); }
        }

        public static string PrintModuleStrings_ItemName_TooLong
        {
            get { return nameof(PrintModuleStrings_ItemName_TooLong); }
        }

        public static string PrintModuleStrings_SubstitutedPaymentTypeDoesntExistInMap
        {
            get { return nameof(PrintModuleStrings_SubstitutedPaymentTypeDoesntExistInMap); }
        }
    }
}
