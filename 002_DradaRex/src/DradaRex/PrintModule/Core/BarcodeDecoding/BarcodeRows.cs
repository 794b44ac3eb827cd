/*
 * Row types for document layout: each one fixes a DocumentRow to a single DocumentRowType (linear
 * barcode, QR code or DataMatrix) and passes height and width through unchanged, adding no members
 * of its own.
 */
using DradaRex.PrintModule.Core.Shtrih.Builders;

namespace DradaRex.PrintModule.Core.BarcodeDecoding
{
    /// <summary>Строка линейных штрихкодов</summary>
    internal class BarcodeRowST : DocumentRow
    {
        public BarcodeRowST(byte height, byte width) : base(DocumentRowType.Barcode, height, width)
        {
        }
    }

    /// <summary>Строка QR-кодов</summary>
    internal class BarcodeRowQR : DocumentRow
    {
        public BarcodeRowQR(byte height, byte width) : base(DocumentRowType.QrCode, height, width)
        {
        }
    }

    /// <summary>Строка кодов DataMatrix</summary>
    internal class BarcodeRowDataMatrix : DocumentRow
    {
        public BarcodeRowDataMatrix(byte height, byte width) : base(DocumentRowType.DataMatrix, height, width)
        {
        }
    }
}
