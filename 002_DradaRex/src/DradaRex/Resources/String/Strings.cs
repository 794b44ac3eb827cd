namespace DradaRex.Resources.String
{
    /// <summary>
    /// Тексты ошибок чековых команд.
    /// </summary>
    internal static class Strings
    {
        public const string InvalidMarkLength = "Длина кода маркировки не совпадает с указанной";
    }
}
