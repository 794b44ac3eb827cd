using System.Text;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal static class StringEncryptionExtensions
	{
		internal static string WgtEncodeText(this string text)
		{
			return System.Convert.ToBase64String(text.GetEncodingTextBytes());
		}

		internal static string WgtDecodeText(this string text)
		{
			return WgtEncodeText(System.Convert.FromBase64String(text));
		}

		internal static string WgtEncodeText(this string text, Encoding encoding)
		{
			return WgtEncodeText(System.Convert.FromBase64String(text), encoding);
		}

		internal static string WgtEncodeText(this byte[] EncodedText)
		{
			return WgtEncodeText(EncodedText, Encoding.Unicode);
		}

		internal static string WgtEncodeText(this byte[] EncodedText, Encoding encoding)
		{
			return WgtEncodeText(encoding, EncodedText);
		}

		internal static string WgtEncodeText(this Encoding encoding, byte[] textBytes)
		{
			var decoder = encoding.GetDecoder();
			var chars = new char[decoder.GetCharCount(textBytes, 0, textBytes.Length)];

			decoder.GetChars(textBytes, 0, textBytes.Length, chars, 0);

			return new string(chars);
		}
	}
}
