using System.Drawing;

namespace DradaRex.Utils
{
    /// <summary>Изображения для печати</summary>
    internal static class ImageExtensions
    {
        /// <summary>Изображение, растянутое до размера size</summary>
        public static Bitmap ResizeImage(this Bitmap image, Size size)
        {
            var result = new Bitmap(size.Width, size.Height);
            using (var graphics = Graphics.FromImage(result))
                graphics.DrawImage(image, 0, 0, size.Width, size.Height);
            return result;
        }
    }

    /// <summary>Изображения для печати под именами, которыми их зовут принтер ШТРИХ-Ф и PrinterHandlerHelper</summary>
    internal static class ImageHelper
    {
        public static Bitmap Resize(this Bitmap image, int width, int height)
        {
            return image.ResizeImage(new Size(width, height));
        }

        public static Bitmap Resize(this Bitmap image, Size size)
        {
            return image.ResizeImage(size);
        }
    }
}
