/*
 * Converts a byte to an eight-entry BitArray, with the lowest bit at index 0.
 */
namespace DradaRex.PrintModule.Devices
{
    /// <summary>Биты байта ответа</summary>
    internal static class BitHelper
    {
        public static System.Collections.BitArray ToBitArray(byte value)
        {
            return new System.Collections.BitArray(new[] { value });
        }
    }
}
