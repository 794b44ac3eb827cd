namespace DradaRex.Resources
{
    /// <summary>Концы строк.</summary>
    internal static class EOF
    {
        /// <summary>Перевод строки.</summary>
        internal const string W = "\n";
        /// <summary>Возврат каретки и перевод строки.</summary>
        internal const string WR = "\r\n";
    }
}
