/*
 * Builds a request byte buffer through chained tghtdo calls, and the parameterless tghtdo returns
 * a copy of it.
 */
using System.Collections.Generic;

/// <summary>Запись полей запроса: числа младшим байтом вперёд, байты как есть.</summary>
internal class LittleEndianFieldWriter
{
  /// <summary>
  /// The buffer is never cleared, so each copy holds every byte written since construction.
  /// </summary>
  private readonly List<byte> data = new List<byte>();
  private readonly System.Text.Encoding encoding;

  internal LittleEndianFieldWriter(System.Text.Encoding encoding)
  {
    this.encoding = encoding;
  }

  /// <summary>
  /// The default text encoding is ShtrihTextEncoding.
  /// </summary>
  internal LittleEndianFieldWriter() : this(new ShtrihTextEncoding())
  {
  }

  internal LittleEndianFieldWriter tghtdo(byte value)
  {
    data.Add(value);
    return this;
  }

  internal LittleEndianFieldWriter tghtdo(short value) => tghtdo(System.BitConverter.GetBytes(value));

  internal LittleEndianFieldWriter tghtdo(ushort value) => tghtdo(System.BitConverter.GetBytes(value));

  internal LittleEndianFieldWriter tghtdo(int value) => tghtdo(System.BitConverter.GetBytes(value));

  internal LittleEndianFieldWriter tghtdo(byte[] value)
  {
    data.AddRange(value);
    return this;
  }

  /// <summary>Число в count байтах, младшим байтом вперёд.</summary>
  internal LittleEndianFieldWriter tghtdo(ulong value, int count)
  {
    // Bytes go lowest first: value 0x0A0B0C with count 4 writes 0C 0B 0A 00; count 0 writes
    // nothing, and bytes beyond count are dropped.
    for (int i = 0; i < count; i++)
      data.Add((byte)(value >> (8 * i)));
    return this;
  }

  /// <summary>Записанные байты.</summary>
  internal byte[] tghtdo() => data.ToArray();
}
