using System.Collections.Generic;

/// <summary>Запись полей запроса: числа младшим байтом вперёд, байты как есть.</summary>
internal class nmdmkg
{
  private readonly List<byte> data = new List<byte>();
  private readonly System.Text.Encoding encoding;

  internal nmdmkg(System.Text.Encoding encoding)
  {
    this.encoding = encoding;
  }

  internal nmdmkg() : this(new vufrwi())
  {
  }

  internal nmdmkg tghtdo(byte value)
  {
    data.Add(value);
    return this;
  }

  internal nmdmkg tghtdo(short value) => tghtdo(System.BitConverter.GetBytes(value));

  internal nmdmkg tghtdo(ushort value) => tghtdo(System.BitConverter.GetBytes(value));

  internal nmdmkg tghtdo(int value) => tghtdo(System.BitConverter.GetBytes(value));

  internal nmdmkg tghtdo(byte[] value)
  {
    data.AddRange(value);
    return this;
  }

  /// <summary>Число в count байтах, младшим байтом вперёд.</summary>
  internal nmdmkg tghtdo(ulong value, int count)
  {
    for (int i = 0; i < count; i++)
      data.Add((byte)(value >> (8 * i)));
    return this;
  }

  /// <summary>Записанные байты.</summary>
  internal byte[] tghtdo() => data.ToArray();
}
