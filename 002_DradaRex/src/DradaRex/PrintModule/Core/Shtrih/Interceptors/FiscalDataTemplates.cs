using System.Text.RegularExpressions;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    /// <summary>
    /// Строки реквизитов, которые перехватчик 1С без шаблона находит среди строк чека (группа val — значение).
    /// Шаблонов 1С нет ни в одном файле: здесь строки вида «ИНН покупателя: …», «ФЗ: …» и список кодов «МЧН: …» до строки с «;» в конце.
    /// </summary>
    internal static class FiscalDataTemplates
    {
        /// <summary>ИНН покупателя: 10 или 12 цифр</summary>
        public static readonly Regex ClientDataMatch = new Regex(@"^ИНН покупателя:\s*(?<val>\d{10}|\d{12})$");

        /// <summary>Реквизит товара</summary>
        public static readonly Regex FzMatch = new Regex(@"^ФЗ:\s*(?<val>.+)$");

        /// <summary>Начало списка кодов товара</summary>
        public static readonly Regex McnListStartMatch = new Regex(@"^МЧН:\s*(?<val>.*)$");

        /// <summary>Конец списка кодов товара</summary>
        public static readonly Regex McnListEndMatch = new Regex(@"^(?<val>.*);$");
    }
}
