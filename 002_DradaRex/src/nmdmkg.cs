using System.Collections.Generic;
using System.Text;

/// <summary>Запись данных кадра ФР (числа младшим байтом первым)</summary>
internal class nmdmkg
{
    private readonly List<byte> data = new List<byte>();

    public nmdmkg()
        : this(new vufrwi())
    {
    }

    public nmdmkg(Encoding encoding)
    {
        Encoding = encoding;
    }

    /// <summary>Кодировка строк</summary>
    public Encoding Encoding { get; private set; }

    /// <summary>Дописывает число в count байтах</summary>
    public nmdmkg tghtdo(ulong value, int count)
    {
        for (int i = 0; i < count; i++)
            data.Add((byte)(value >> (8 * i)));
        return this;
    }

    /// <summary>Записанные данные</summary>
    public byte[] tghtdo()
    {
        return data.ToArray();
    }
}
