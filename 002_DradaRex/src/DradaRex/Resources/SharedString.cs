namespace DradaRex.Resources
{
    /// <summary>Общие тексты сообщений модуля печати</summary>
    internal static class SharedString
    {
        public const string ReceiptFormationError = "Ошибка формирования чека:";
    }
}
