using System.Collections;

/// <summary>Биты в байт.</summary>
internal static class BitArrayPacking
{
  /// <summary>Байт из восьми битов, бит 0 — младший.</summary>
  internal static byte PackBitsToByte(BitArray bits)
  {
    var result = new byte[1];
    bits.CopyTo(result, 0);
    return result[0];
  }
}
