using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Растр изображения по блокам строк (<see cref="MonochromeImage"/> с полосами как блоками)</summary>
    internal class ImageRasterizer : MonochromeImage
    {
        public ImageRasterizer(int blockLines, int width, DefaultDithering dithering)
            : base(blockLines, width, dithering)
        {
        }

        public IEnumerable<ImageBlock> Blocks
        {
            get { return Bands.Select(band => new ImageBlock(band.Lines)); }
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
