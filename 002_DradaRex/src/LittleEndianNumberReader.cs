/// <summary>Чтение чисел из данных кадра ФР (младший байт первым)</summary>
internal class LittleEndianNumberReader
{
    private readonly byte[] data;
    private int position;

    public LittleEndianNumberReader(byte[] data)
    {
        this.data = data;
    }

    /// <summary>Следующие count байт как число; недостающие байты считаются нулями</summary>
    public ulong fiqqtd(int count)
    {
        ulong value = 0;
        for (int i = 0; i < count; i++, position++)
        {
            if (position < data.Length)
                value |= (ulong)data[position] << (8 * i);
        }
        return value;
    }
}
