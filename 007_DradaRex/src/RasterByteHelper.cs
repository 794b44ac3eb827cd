/// <summary>Байты растра (двойня — DradaRex.PrintModule.ByteHelper)</summary>
internal static class RasterByteHelper
{
  /// <summary>Инверсия битов.</summary>
  internal static byte InvertRasterByte(byte value) => DradaRex.PrintModule.ByteHelper.Invert(value);
}
