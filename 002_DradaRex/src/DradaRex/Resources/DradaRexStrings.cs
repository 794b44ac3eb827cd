namespace DradaRex.Resources
{
    /// <summary>
    /// Тексты клиента API облака; их .resx нет, значение — имя ключа (с местом для подстановки).
    /// </summary>
    internal static class DradaRexStrings
    {
        public static string ApiException_WebException
        {
            get { return nameof(ApiException_WebException) + " ({0}): "; }
        }
    }
}
