namespace DradaRex.Resources.Constants
{
    /// <summary>Пробелы, которые заменяются в именах продукта и компании.</summary>
    internal static class Environment
    {
        internal const string EmSpace = "\u2003";
        internal const string Space = " ";
    }

    internal static class CharHolder
    {
        internal const char Dot = '.';
    }
}
