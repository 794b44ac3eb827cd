/*
 * Executes command actions and turns little-endian parameter bytes into 64-bit integers.
 */
using System;
using System.Linq;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>Выполнение действий команд эмулятора</summary>
    internal static class GlobalHelper
    {
        public static void Invoke(Action action)
        {
            action();
        }
    }
}

namespace DradaRex.PrintModule.Core
{
    using System.Linq;

    /// <summary>Числа из байтов параметров (младший байт первым)</summary>
    internal static class ByteConverter
    {
        public static long ToLong(byte[] data)
        {
            // Byte i is shifted left by 8·i bits and OR-ed into the total, so {0x34, 0x12} gives
            // 0x1234; an empty array gives 0.
            return data.Select((b, i) => (long)b << (8 * i)).Aggregate(0L, (a, b) => a | b);
        }

        public static ulong ToUInt64(byte[] data)
        {
            return (ulong)ToLong(data);
        }
    }
}
