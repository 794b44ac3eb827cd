/*
 * Recovers strings by XORing each character with a mask taken from a 16-byte key in an embedded
 * resource, whose name GetKeyResourceName builds at runtime; Decode forwards to the single
 * KeyStore instance that holds that key.
 */
using System.IO;
using System.Reflection;


internal sealed partial class ProtectedStrings
{
	public static string Decode(string text, int seed)
	{
		return ProtectedStrings.KeyStore.Instance.Decode(text, seed);
	}

	public static string GetKeyResourceName()
	{
		char[] array = new char[]
		{
			'\u000B',
			'\u000B',
			'\u0003',
			'\u000C'
		};
		int num = array.Length;
		while (--num >= 0)
		{
			array[num] = unchecked((char)(array[num] ^ ((1004031532 + -227352560 ^ -445813528 ^ 10289366 ^ -390713212) - 588083740)));
		}
		return new string(array);
	}

	private sealed class KeyStore
	{
		/// <summary>
		/// Must stay above Instance, because static initializers run in textual order and the
		/// constructor calls this delegate.
		/// </summary>
		private static readonly ProtectedStrings.ResourceNameProvider ResourceName = new ProtectedStrings.ResourceNameProvider(ProtectedStrings.GetKeyResourceName);

		public static readonly ProtectedStrings.KeyStore Instance = new ProtectedStrings.KeyStore();

		private byte[] key;

		private KeyStore()
		{
			Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ProtectedStrings.KeyStore.ResourceName.Invoke());
			// If the resource is absent, key stays null and any later Decode call throws
			// NullReferenceException.
			if (manifestResourceStream != null)
			{
				this.key = new byte[16];
				manifestResourceStream.Read(this.key, 0, this.key.Length);
			}
		}

		public string Decode(string text, int seed)
		{
			int num = text.Length;
			char[] array = text.ToCharArray();
			while (--num >= 0)
			{
				// One mask serves every character: seed 18 picks key[2], so with key[2]=5 each
				// char is XORed with 5|18=23, and repeating the call restores the input.
				array[num] = (char)(array[num] ^ (this.key[seed & 15] | seed));
			}
			return new string(array);
		}
	}

	private delegate string ResourceNameProvider();
}
