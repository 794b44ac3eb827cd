using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;

namespace DradaRex.PrintModule.Core.Drivers
{
    /// <summary>
    /// Буфер печати эмулятора: таблица шрифтов ФР (<see cref="TablesFonts"/>) и размеры шрифтов на принтере кассы.
    /// </summary>
    internal partial class EmulatorPrintBuffer : TablesFonts
    {
        private readonly Func<PrinterFacade> printer;

        /// <param name="printer">Принтер кассы (null, если его нет)</param>
        public EmulatorPrintBuffer(Func<PrinterFacade> printer)
        {
            this.printer = printer;
        }

        /// <summary>Первый номер шрифта</summary>
        public byte Font
        {
            get { return TableFontFirstNumber; }
        }

        /// <summary>Последний номер шрифта</summary>
        public byte FontCount
        {
            get { return TableFontLastNumber; }
        }

        /// <summary>Шрифт принтера по номеру шрифта ФР</summary>
        public PrinterFont FontCode(byte font)
        {
            return GetFont(font);
        }

        /// <summary>Размеры шрифта на принтере кассы</summary>
        public FontData GetFontData(PrinterFont font)
        {
            var facade = printer();
            if (facade == null)
                ResultCode.CommandNotSupported.ThrowError();
            // FontMetrics(ширина строки, ширина символа, высота символа) кладёт их в HorizontalSize, VerticalSize, CharWidth
            var metrics = facade.GetFontMetrics(font);
            return new FontData { StringLength = metrics.HorizontalSize, Charwidth = metrics.VerticalSize, Charheight = metrics.CharWidth };
        }

        /// <summary>Высота пустой строки в точках: высота символа шрифта по умолчанию</summary>
        public byte EmptyLine
        {
            get { return GetFontData(GetFont(DefaultFontNumber)).Charheight; }
        }
    }

    /// <summary>Размеры шрифта: ширина строки печати в точках, ширина и высота символа</summary>
    internal class FontData
    {
        public ushort StringLength { get; set; }

        public byte Charwidth { get; set; }

        public byte Charheight { get; set; }
    }

    /// <summary>Параметры шрифта в ответе ФР</summary>
    internal class FontParameters : FontData
    {
        public byte EmptyLine { get; set; }
    }
}
