using System.Collections.Generic;
using System.Text;

/// <summary>Реестр кодировок модуля печати: зарегистрированные кодировки по кодовой странице, иначе кодировки платформы.</summary>
internal sealed class EncodingRegistry
{
    private readonly Dictionary<int, Encoding> encodings = new Dictionary<int, Encoding>();

    public static EncodingRegistry Instance { get; } = new EncodingRegistry();

    public void Register(Encoding encoding)
    {
        lock (encodings)
            encodings[encoding.CodePage] = encoding;
    }

    public Encoding GetEncoding(int codePage)
    {
        lock (encodings)
            if (encodings.TryGetValue(codePage, out var encoding))
                return encoding;
        return Encoding.GetEncoding(codePage);
    }
}
