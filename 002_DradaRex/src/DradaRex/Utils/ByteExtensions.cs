/*
 * Formats a byte array as space-separated hexadecimal pairs.
 */
using System;

namespace DradaRex.Utils
{
    internal static class ByteExtensions
    {
        /// <summary>Байты шестнадцатеричным текстом через пробел: "00 01 10"</summary>
        public static string vagdnfApppWyzoqtKUcNH(byte[] bytes)
        {
            // BitConverter joins pairs with hyphens. An empty array gives an empty string, and a
            // null array throws.
            return BitConverter.ToString(bytes).Replace('-', ' ');
        }
    }
}
