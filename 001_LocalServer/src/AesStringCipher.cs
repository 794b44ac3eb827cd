using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;


internal class AesStringCipher: ITextProtector
{
    private readonly string _key2;

    public AesStringCipher(string key2)
    {
        _key2 = key2;
    }
    
    public string Protect(string text)
    {
        var key = Encoding.UTF8.GetBytes(_key2);

        using var aesAlg = Aes.Create();
        using var encryptor = aesAlg.CreateEncryptor(key, aesAlg.IV);
        using var msEncrypt = new MemoryStream();
        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
        using (var swEncrypt = new StreamWriter(csEncrypt))
        {
            swEncrypt.Write(text);
        }

        var iv = aesAlg.IV;
        var encrypted = msEncrypt.ToArray();
        var result = new byte[iv.Length + encrypted.Length];
        Buffer.BlockCopy(iv, 0, result, 0, iv.Length);
        Buffer.BlockCopy(encrypted, 0, result, iv.Length, encrypted.Length);
        
        return Convert.ToBase64String(result);
    }

    public string Decrypt(string fullCipher)
    {
        var fullCipherBytes = Convert.FromBase64String(fullCipher);

        var iv = new byte[16];
        var cipher = new byte[fullCipherBytes.Length - iv.Length];

        Buffer.BlockCopy(fullCipherBytes, 0, iv, 0, iv.Length);
        Buffer.BlockCopy(fullCipherBytes, iv.Length, cipher, 0, cipher.Length);
        var key = Encoding.UTF8.GetBytes(_key2);

        using var aesAlg = Aes.Create();
        using var decryptor = aesAlg.CreateDecryptor(key, iv);
        string result;
        using (var msDecrypt = new MemoryStream(cipher))
        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
        using (var srDecrypt = new StreamReader(csDecrypt))
        {
            result = srDecrypt.ReadToEnd();
        }

        return result;
    }
}
