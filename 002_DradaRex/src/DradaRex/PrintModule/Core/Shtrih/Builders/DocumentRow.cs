/*
 * Models a print document row as a fixed Height × Width grid of cells, each holding an image
 * bitmap, with the row kind set once at construction; text and separator rows are one-cell grids.
 */
namespace DradaRex.PrintModule.Core.Shtrih.Builders
{
    /// <summary>Вид строки документа; порядок видов — порядок подготовки их изображений</summary>
    internal enum DocumentRowType
    {
        Text,
        Separator,
        Barcode,
        QrCode,
        DataMatrix
    }

    /// <summary>Строка документа печати: ячейки Height × Width (нумерация с 1)</summary>
    internal abstract class DocumentRow
    {
        private readonly DocumentCell[,] _cells;

        protected DocumentRow(DocumentRowType rowType, byte height, byte width)
        {
            RowType = rowType;
            Height = height;
            Width = width;
            // Every cell is created here, so GetCell never returns null for an index in range.
            _cells = new DocumentCell[height, width];
            for (int i = 0; i < height; i++)
                for (int j = 0; j < width; j++)
                    _cells[i, j] = new DocumentCell();
        }

        public DocumentRowType RowType { get; private set; }

        public byte Height { get; private set; }

        public byte Width { get; private set; }

        public DocumentCell GetCell(byte row, byte column)
        {
            // Indices start at 1: GetCell(1, 1) reads _cells[0, 0]; a 0 argument gives index -1
            // and throws IndexOutOfRangeException.
            return _cells[row - 1, column - 1];
        }
    }

    /// <summary>Ячейка строки: её изображение</summary>
    internal class DocumentCell
    {
        public byte[] Bitmap { get; private set; }

        public void SetBitmap(byte[] bitmap)
        {
            // The array reference is kept as given, so the caller's later edits show through
            // Bitmap.
            Bitmap = bitmap;
        }
    }

    /// <summary>Строка текста</summary>
    internal class TextRow : DocumentRow
    {
        public TextRow() : base(DocumentRowType.Text, 1, 1)
        {
        }
    }

    /// <summary>Разделитель</summary>
    internal class SeparatorRow : DocumentRow
    {
        public SeparatorRow() : base(DocumentRowType.Separator, 1, 1)
        {
        }
    }
}
