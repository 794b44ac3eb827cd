using System;
using System.Drawing;

/// <summary>
/// Драйвер графического принтера (GraphicPrinterDevice): состояние (8 байт, GraphicPrinterStatus), версии, загрузки и настройки,
/// текст, подача, отрезка, растр. Ни один файл не создаёт ни драйвер, ни GraphicPrinterDevice, так что здесь — только то, что тот вызывает.
/// </summary>
internal interface IGraphicPrinterDriver : IDisposable
{
    /// <summary>Состояние принтера</summary>
    GraphicPrinterStatus anv();

    /// <summary>Версия прошивки</summary>
    string anw();

    /// <summary>Модель принтера</summary>
    string anx();

    /// <summary>Флаг состояния escfdv (как у GraphicPrinterStatus): при нём запуск обходится без отрезки</summary>
    bool escfdv { get; }

    /// <summary>Флаг состояния escfdx (как у GraphicPrinterStatus): без него запуск не идёт</summary>
    bool escfdx { get; }

    /// <summary>Читает загрузки принтера</summary>
    void cxtswc(GraphicPrinterDownloads downloads);

    /// <summary>Читает настройки принтера</summary>
    void cxtswc(GraphicPrinterSettings settings);

    /// <summary>Команда запуска (перед отрезкой при запуске)</summary>
    void cxtswc();

    /// <summary>Строка текста: жирно, двойной высоты, двойной ширины</summary>
    void cxtswc(string text, bool bold = false, bool doubleHeight = false, bool doubleWidth = false);

    /// <summary>Подача строк</summary>
    void cxtswc(byte lines);

    /// <summary>Отрезка: полная или частичная</summary>
    void cxtswc(bool full);

    /// <summary>Растр в буфер печати</summary>
    void cxtswc(Bitmap image);

    /// <summary>Печать буфера</summary>
    void PrintBufferContents();
}

/// <summary>Параметр принтера: его значение текстом</summary>
internal class PrinterParameter
{
    public string ohlggk { get; set; }
}

/// <summary>Загрузки принтера (шрифты и графика), которые драйвер читает (IGraphicPrinterDriver)</summary>
internal class GraphicPrinterDownloads
{
    public PrinterParameter rgyjmj { get; } = new PrinterParameter();

    public PrinterParameter rgyjml { get; } = new PrinterParameter();

    public PrinterParameter rgyjmm { get; } = new PrinterParameter();
}

/// <summary>Настройки принтера, которые драйвер читает (IGraphicPrinterDriver): символов в строке, высота шрифта</summary>
internal class GraphicPrinterSettings
{
    public PrinterParameter hpmtjw { get; } = new PrinterParameter();

    public PrinterParameter hpmtjx { get; } = new PrinterParameter();
}
