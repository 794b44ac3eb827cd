using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Растр изображения по блокам строк (<see cref="MonochromeImage"/> с полосами как блоками) в строках графической палитры
    /// принтера: младший бит байта — левая точка, как строки графики, которые принтеру передаёт модуль.
    /// </summary>
    internal class ImageRasterizer : MonochromeImage
    {
        public ImageRasterizer(int blockLines, int width, DefaultDithering dithering)
            : base(blockLines, width, dithering)
        {
        }

        public IEnumerable<ImageBlock> Blocks
        {
            get { return Bands.Select(band => new ImageBlock(band.Lines.Select(line => new ImageLine(line.Number, line.Data.Select(ReverseBits).ToArray())).ToList())); }
        }

        private static byte ReverseBits(byte value)
        {
            byte result = 0;
            for (int bit = 0; bit < 8; bit++)
            {
                if ((value & (1 << bit)) != 0)
                    result |= (byte)(0x80 >> bit);
            }
            return result;
        }
    }

    /// <summary>Точка чёрная по порогу яркости</summary>
    internal class DefaultDithering : DefaultPixelFilter
    {
    }

    /// <summary>Блок строк растра</summary>
    internal class ImageBlock : ImageBand
    {
        public ImageBlock(IList<ImageLine> lines) : base(lines)
        {
        }
    }
}
