namespace DradaRex.Utils.Conversion
{
    /// <summary>Числа из байтов</summary>
    public static class ByteConversion
    {
        /// <summary>Число из байтов, старший первым</summary>
        public static ulong ToUInt64BigEndian(this byte[] bytes)
        {
            ulong value = 0;
            foreach (var b in bytes)
                value = (value << 8) | b;
            return value;
        }
    }
}
