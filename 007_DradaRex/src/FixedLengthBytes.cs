using System;

/// <summary>Байтовые поля фиксированной длины.</summary>
internal static class FixedLengthBytes
{
  /// <summary>Байты, дополненные значением fill или обрезанные до length.</summary>
  internal static byte[] dwsdng(byte[] data, int length, byte fill)
  {
    var result = new byte[length];
    for (int i = 0; i < length; i++) result[i] = i < data.Length ? data[i] : fill;
    return result;
  }

  /// <summary>Поле данных графики и штрихкода: байты длины length.</summary>
  internal static byte[] ToGraphicsDataField(byte[] data, int length, byte fill) => dwsdng(data, length, fill);

  /// <summary>Число из двух байтов, старший первым.</summary>
  internal static ushort dwsdng(byte[] data) => (ushort)((data[0] << 8) | data[1]);
}
