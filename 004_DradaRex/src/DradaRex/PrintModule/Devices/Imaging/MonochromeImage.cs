/*
 * Turns a bitmap into a one-bit raster. DefaultPixelFilter picks the black pixels, and Load packs
 * each bitmap row into an ImageLine with eight dots per byte and the leftmost dot in the high bit.
 * Load then groups the lines into ImageBands of at most bandLines lines. BitRaster unpacks such
 * rows back into booleans. Bands starts empty and is replaced on every Load call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Точка изображения чёрная: яркость меньше половины</summary>
    internal class DefaultPixelFilter
    {
        public virtual bool IsBlack(Color color)
        {
            // Pixels with alpha of 127 or less count as white whatever their colour; GetBrightness
            // is HSL lightness from 0 to 1.
            return color.A > 127 && color.GetBrightness() < 0.5f;
        }
    }

    /// <summary>Строка растра: номер (с 1) и байты, 8 точек в байте, старший бит слева</summary>
    internal class ImageLine
    {
        public ImageLine(short number, byte[] data)
        {
            Number = number;
            Data = data;
        }

        public short Number { get; private set; }

        public byte[] Data { get; private set; }

        /// <summary>Слот графической палитры принтера: номер строки</summary>
        public short Slot
        {
            get { return Number; }
        }
    }

    /// <summary>Полоса растра: не больше заданного числа строк</summary>
    internal class ImageBand
    {
        public ImageBand(IList<ImageLine> lines)
        {
            Lines = lines;
        }

        public IList<ImageLine> Lines { get; private set; }
    }

    /// <summary>Чёрно-белый растр изображения шириной не больше width точек, по полосам из bandLines строк</summary>
    internal class MonochromeImage
    {
        private readonly int bandLines;
        private readonly int width;
        private readonly DefaultPixelFilter filter;

        public MonochromeImage(int bandLines, int width, DefaultPixelFilter filter)
        {
            // The clamp keeps the division in Load from ever being by zero, so zero or negative
            // means one line per band.
            this.bandLines = Math.Max(1, bandLines);
            this.width = width;
            this.filter = filter;
            Bands = new ImageBand[0];
        }

        public ImageBand[] Bands { get; private set; }

        /// <summary>Растр изображения; invert — белые точки вместо чёрных</summary>
        public void Load(Bitmap bitmap, bool invert)
        {
            // Columns past width are dropped, and a narrower bitmap uses its own width.
            int columns = Math.Min(width, bitmap.Width);
            var lines = new List<ImageLine>();
            for (int y = 0; y < bitmap.Height; y++)
            {
                // Rounds up, so 10 columns give (10+7)/8 = 2 bytes and the unused low 6 bits of
                // the second byte stay zero.
                var data = new byte[(columns + 7) / 8];
                for (int x = 0; x < columns; x++)
                {
                    // The comparison with invert works as XOR, so inverted output sets bits for
                    // white pixels. For x = 10 this sets byte 1 with mask 0x80 >> 2 = 0x20.
                    if (filter.IsBlack(bitmap.GetPixel(x, y)) != invert)
                        data[x / 8] |= (byte)(0x80 >> (x % 8));
                }
                lines.Add(new ImageLine((short)(y + 1), data));
            }
            // Consecutive lines are grouped by index / bandLines, so 50 lines with 24 per band
            // give bands of 24, 24 and 2 lines in their original order.
            Bands = lines.Select((line, index) => new { line, index }).GroupBy(x => x.index / bandLines)
                .Select(g => new ImageBand(g.Select(x => x.line).ToList())).ToArray();
        }
    }

    /// <summary>Строки растра точками</summary>
    internal static class BitRaster
    {
        /// <summary>
        /// Rows are produced lazily as the result is enumerated, and lines must hold at least
        /// height entries.
        /// </summary>
        public static IEnumerable<bool[]> ToRows(byte[][] lines, int width, int height)
        {
            for (int y = 0; y < height; y++)
            {
                var row = new bool[width];
                // A null line gives an all-false row, and a line shorter than width leaves its
                // remaining dots false.
                byte[] line = lines[y] ?? new byte[0];
                for (int x = 0; x < width && x / 8 < line.Length; x++)
                    row[x] = (line[x / 8] & (0x80 >> (x % 8))) != 0;
                yield return row;
            }
        }
    }
}

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Пара значений</summary>
    internal class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; private set; }

        public TSecond Second { get; private set; }
    }
}
