/// <summary>
/// Restores encoded strings at runtime by XOR against a 16-byte key that is read once from an
/// embedded resource. The static Decrypt hands off to a singleton. Its static constructor must
/// assign the resource-name delegate before creating the instance, because the instance constructor
/// calls that delegate to find the key.
/// </summary>
internal sealed class StringDecryptor
{
    public static string Decrypt(string text, int seed)
    {
        return StringDecryptor.Decryptor.Instance.Decrypt(text, seed);
    }
    public static string GetResourceName()
    {
        char[] str_char = "êÆÐè".ToCharArray();
        // Builds the resource name by XORing each character with 131, from the last character to
        // the first.
        for (int i = str_char.Length; --i >= 0; str_char[i] = (char)(str_char[i] ^ 131)) ;
        return new string(str_char);
    }
    private sealed class Decryptor
    {
        public static readonly StringDecryptor.Decryptor Instance;
        
        private static readonly StringDecryptor.ResourceNameProvider resourceNameProvider;
        private byte[] key;
        
        static Decryptor()
        {
            resourceNameProvider = new StringDecryptor.ResourceNameProvider(GetResourceName);
            Instance = new StringDecryptor.Decryptor();
        }
        
        private Decryptor()
        {
            System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameProvider());
            if (stream != null)
            {
                key = new byte[16];
                stream.Read(key, 0, key.Length);
            }
        }
        
        public string Decrypt(string text, int seed)
        {
            char[] str_char = text.ToCharArray();
            // The mask is key[seed & 15] | seed; for seed 18 this is key[2] | 18.
            for (int i = str_char.Length; --i >= 0; str_char[i] = (char)(str_char[i] ^ (key[seed & 15] | seed))) ;
            return new string(str_char);
        }
    }
    
    private delegate string ResourceNameProvider();
}
