/*
 * Null-or-empty string tests and UTF-16 text encoding.
 */
using System.Text;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal static class StringExtensions
	{
		internal static bool IsEmptyOrNull(this string text)
		{
			return string.IsNullOrEmpty(text);
		}

		internal static bool IsNonEmptyAndNotNull(this string text)
		{
			return !string.IsNullOrEmpty(text);
		}

		/// <summary>
		/// Encoding.Unicode is UTF-16 little-endian without a preamble, so "AB" gives 4 bytes; null
		/// text throws.
		/// </summary>
		internal static byte[] GetEncodingTextBytes(this string text)
		{
			return Encoding.Unicode.GetBytes(text);
		}
	}
}
