/// <summary>Числа в байты.</summary>
internal static class BigEndianBytes
{
  /// <summary>Два байта числа, старший первым.</summary>
  internal static byte[] ToBigEndianBytes(ushort value) => new[] { (byte)(value >> 8), (byte)value };
}
