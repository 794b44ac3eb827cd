using System;

/// <summary>Строки текста</summary>
internal static class TextSplitHelper
{
    /// <summary>Части текста между разделителями separator</summary>
    public static string[] SplitBySeparator(string text, string separator, StringSplitOptions options)
    {
        return text.Split(new[] { separator }, options);
    }
}
