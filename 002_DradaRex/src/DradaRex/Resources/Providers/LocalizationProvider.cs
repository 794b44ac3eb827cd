/*
 * Holds fixed log message formats about printer sectors, with numbered placeholders filled by
 * string.Format.
 */
namespace DradaRex.Resources.Providers
{
    /// <summary>Сообщения журнала о секторах принтера</summary>
    internal static class LocalizationProvider
    {
        public static string ApplyFiscalPrintLightSectorsFAIL
        {
            get { return "Секторы принтера не перенесены: {0}"; }
        }

        public static string COPY_HEADER_FAIL
        {
            // Arguments go in the order printer {0}, area {1}, sector {2}.
            get { return "Сектор {2} области {1} принтера {0} не записан"; }
        }
    }
}
