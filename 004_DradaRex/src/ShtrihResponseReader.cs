using System;
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses;

/// <summary>Чтение полей ответа ФР ШТРИХ (числа в порядке младший байт первым, строки в кодировке ФР)</summary>
internal class ShtrihResponseReader
{
    private readonly System.Text.Encoding encoding;
    private readonly byte[] data;
    private int position;

    public ShtrihResponseReader(System.Text.Encoding encoding, byte[] data)
    {
        this.encoding = encoding;
        this.data = data;
    }

    /// <summary>Все байты ответа прочитаны</summary>
    public bool AllBytesRead
    {
        get { return position >= data.Length; }
    }

    /// <summary>Один байт</summary>
    public PackageValue fiqqtd()
    {
        return fiqqtd(1);
    }

    /// <summary>Число из count байтов</summary>
    public PackageValue fiqqtd(byte count)
    {
        if (position + count > data.Length)
            throw new ShtrihReplyException(255, "#" + position);
        var bytes = data.Skip(position).Take(count).ToArray();
        position += count;
        return new PackageValue(bytes);
    }

    /// <summary>Дата ДД ММ ГГ</summary>
    public PackageValue aox()
    {
        var bytes = fiqqtd(3).Bytes;
        return new PackageValue(bytes) { Date = new DateTime(2000 + bytes[2], Math.Max(1, (int)bytes[1]), Math.Max(1, (int)bytes[0])) };
    }

    /// <summary>Версия: два символа</summary>
    public PackageValue aoy()
    {
        var bytes = fiqqtd(2).Bytes;
        return new PackageValue(bytes) { Text = encoding.GetString(bytes) };
    }

    /// <summary>Время ЧЧ ММ СС</summary>
    public PackageValue ReadTime()
    {
        var bytes = fiqqtd(3).Bytes;
        return new PackageValue(bytes) { Text = string.Format("{0:00}:{1:00}:{2:00}", bytes[0], bytes[1], bytes[2]) };
    }

    /// <summary>Остаток ответа строкой (null, если ничего не осталось)</summary>
    public string ReadRemainingText()
    {
        if (AllBytesRead)
            return null;
        var text = encoding.GetString(data, position, data.Length - position).TrimEnd('\0');
        position = data.Length;
        return text;
    }
}

/// <summary>
/// Поле ответа ФР: байты числа, а также дата, текст или флаги, если их разобрали.
/// Одному полю ответа может присваиваться несколько значений: свойство, принимающее поле, сливает их (см. <see cref="Merge"/>).
/// </summary>
internal class PackageValue
{
    public PackageValue(byte[] bytes)
    {
        Bytes = bytes;
    }

    public byte[] Bytes { get; private set; }

    public DateTime? Date { get; set; }

    public string Text { get; set; }

    public ShtrihfrStateFlags? Flags { get; set; }

    /// <summary>Число из более длинного поля, принятого тем же полем раньше (ширина строки рядом с шириной символа)</summary>
    public long? Wide { get; set; }

    public long Number
    {
        get
        {
            long value = 0;
            if (Bytes == null)
                return value;
            for (int i = Bytes.Length - 1; i >= 0; i--)
                value = (value << 8) | Bytes[i];
            return value;
        }
    }

    /// <summary>Значение с прежними текстом и флагами, если новое их не несёт</summary>
    public static PackageValue Merge(PackageValue previous, PackageValue next)
    {
        if (previous == null || next == null)
            return next ?? previous;
        return new PackageValue(next.Bytes ?? previous.Bytes)
        {
            Date = next.Date ?? previous.Date,
            Text = next.Text ?? previous.Text,
            Flags = next.Flags ?? previous.Flags,
            Wide = previous.Bytes != null && next.Bytes != null && previous.Bytes.Length > next.Bytes.Length ? previous.Number : previous.Wide
        };
    }

    /// <summary>Поля равны, если равны их числа</summary>
    public override bool Equals(object obj)
    {
        var other = obj as PackageValue;
        return other != null && other.Number == Number;
    }

    public override int GetHashCode()
    {
        return Number.GetHashCode();
    }

    public override string ToString()
    {
        return Text ?? (Flags.HasValue ? Flags.ToString() : Number.ToString());
    }

    public static implicit operator byte(PackageValue value) { return (byte)value.Number; }
    public static implicit operator ushort(PackageValue value) { return (ushort)(value.Wide ?? value.Number); }
    public static implicit operator int(PackageValue value) { return (int)value.Number; }
    public static implicit operator float(PackageValue value) { return value.Number; }
    public static implicit operator byte[](PackageValue value) { return value.Bytes; }
    public static implicit operator string(PackageValue value) { return value == null ? null : value.ToString(); }
    public static explicit operator ShtrihfrStateFlags(PackageValue value) { return (ShtrihfrStateFlags)value.Number; }
    public static implicit operator ShtrihfrStateFlags?(PackageValue value) { return value == null ? null : value.Flags; }
    public static implicit operator PackageValue(ShtrihfrStateFlags flags) { return new PackageValue(null) { Flags = flags }; }
    public static implicit operator PackageValue(string text) { return new PackageValue(null) { Text = text }; }
    public static implicit operator PackageValue(int number) { return new PackageValue(BitConverter.GetBytes(number)); }
}
