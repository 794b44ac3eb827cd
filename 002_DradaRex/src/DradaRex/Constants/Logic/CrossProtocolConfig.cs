namespace DradaRex.Constants.Logic
{
    /// <summary>
    /// Настройки обмена записями PITCTA.
    /// </summary>
    internal static class CrossProtocolConfig
    {
        /// <summary>Кодировка текста в записях (та же, что у регистратора)</summary>
        public const string Charset = "windows-1251";
    }
}
