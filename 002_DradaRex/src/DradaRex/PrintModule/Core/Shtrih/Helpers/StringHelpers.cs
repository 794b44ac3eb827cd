namespace DradaRex.PrintModule.Core.Shtrih.Helpers
{
    internal static class StringHelpers
    {
        public static string AddPadding(this string str, int length)
        {
            if (str.Length > length)
                return str.Substring(0, length);
            if (str.Length < length)
                return str.PadRight(length, '\0');
            return str;
        }

        public static string RemovePadding(this string str)
        {
            var index = str.IndexOf('\0');
            str = index >= 0 ? str.Substring(0, index) : str;
            return str.TrimEnd();
        }
    }
}
