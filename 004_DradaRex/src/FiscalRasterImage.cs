/*
 * Adapts MonochromeImage for fiscal-register graphics. A Bitmap is loaded first, and RasterBands
 * then wraps each band's lines. vufscvLines can be cast to byte or short to get the number of
 * lines. vufscvValue converts implicitly to a line's number (int) or its bytes (byte[]).
 * BitmapComparison compares two bitmaps pixel by pixel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradaRex.PrintModule.Devices;

/// <summary>Растр изображения для графики ФР (двойня — MonochromeImage)</summary>
internal class FiscalRasterImage : MonochromeImage
{
    public FiscalRasterImage(int bandLines, int width, FiscalRasterPixelFilter filter)
        : base(bandLines, width, filter)
    {
    }

    public void LoadBitmap(Bitmap bitmap, bool invert)
    {
        Load(bitmap, invert);
    }

    /// <summary>Полосы растра</summary>
    public vufscxBand[] RasterBands
    {
        // Every read of this property reads Bands again and builds new wrapper objects. Callers
        // that need the bands more than once should keep the result.
        get { return Bands.Select(band => new vufscxBand(band)).ToArray(); }
    }
}

/// <summary>Фильтр точек растра ФР</summary>
internal class FiscalRasterPixelFilter : DefaultPixelFilter
{
}

/// <summary>Полоса растра ФР: её строки, а числом — их количество</summary>
internal class vufscxBand
{
    public vufscxBand(ImageBand band)
    {
        // ToList copies the wrapped lines when the band wrapper is built, so the line list is
        // fixed at that point.
        BandLines = new vufscvLines(band.Lines.Select(line => new FiscalRasterLine(line)).ToList());
    }

    public vufscvLines BandLines { get; private set; }
}

/// <summary>Строки полосы: перечисляются и приводятся к их числу</summary>
internal class vufscvLines : IEnumerable<FiscalRasterLine>
{
    private readonly IList<FiscalRasterLine> lines;

    public vufscvLines(IList<FiscalRasterLine> lines)
    {
        this.lines = lines;
    }

    public IEnumerator<FiscalRasterLine> GetEnumerator() { return lines.GetEnumerator(); }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    /// <summary>
    /// The casts keep only the low bits in an unchecked context. For example, 300 lines cast to
    /// byte give 44.
    /// </summary>
    public static explicit operator byte(vufscvLines lines) { return (byte)lines.lines.Count; }

    public static explicit operator short(vufscvLines lines) { return (short)lines.lines.Count; }
}

/// <summary>Строка растра ФР: номер и байты под одним именем</summary>
internal class FiscalRasterLine
{
    private readonly ImageLine line;

    public FiscalRasterLine(ImageLine line)
    {
        this.line = line;
    }

    public vufscvValue NumberAndData
    {
        get { return new vufscvValue(line); }
    }
}

/// <summary>Номер строки растра (числом) и её байты</summary>
internal struct vufscvValue
{
    private readonly ImageLine line;

    public vufscvValue(ImageLine line)
    {
        this.line = line;
    }

    /// <summary>
    /// The target type decides which conversion runs: assigning to an int gives line.Number, and
    /// assigning to a byte[] gives line.Data.
    /// </summary>
    public static implicit operator int(vufscvValue value) { return value.line.Number; }

    public static implicit operator byte[](vufscvValue value) { return value.line.Data; }
}

/// <summary>Сравнение изображений</summary>
internal static class BitmapComparison
{
    /// <summary>Одинаковые размеры и точки</summary>
    public static bool AreBitmapsEqual(Bitmap first, Bitmap second)
    {
        // Returns false on a size mismatch before any pixels are read.
        if (first.Width != second.Width || first.Height != second.Height)
            return false;
        // Reads rows from the top, left to right. The first pixel whose Color differs ends the
        // loop, and a full match reads each pixel of both images.
        for (int y = 0; y < first.Height; y++)
            for (int x = 0; x < first.Width; x++)
                if (first.GetPixel(x, y) != second.GetPixel(x, y))
                    return false;
        return true;
    }
}
