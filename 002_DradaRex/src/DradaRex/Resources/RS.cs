namespace DradaRex.Resources
{
    /// <summary>
    /// Форматы записи результатов операций ККМ.
    /// </summary>
    internal static class RS
    {
        /// <summary>Номер и значение: налоговая группа и ставка, вид оплаты и сумма</summary>
        public const string TaxValueSerializator = "{0}:{1}";
    }

    /// <summary>
    /// Разделители записи результатов операций ККМ.
    /// </summary>
    internal static class Tags
    {
        public const string Separator = ";";
    }
}
