using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using PrinterCutMode = DradaRex.PrintModule.Devices.Drivers.Printers.CutMode;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// ФР для команд печати (0x17, 0x12, 0x2F, 0x25, 0xC0–0xC5): режим ФР и принтер ФР (<see cref="Printer"/>),
    /// печатающий на принтере кассы. Звено цепочки устройства между FiscalDriver и <see cref="ShtrihDevice"/>.
    /// </summary>
    internal abstract class ShtrihPrinter : FiscalDriver
    {
        protected ShtrihPrinter()
        {
            Printer = new KkmPrinter(() => CashboxPrinter, () => Buffer);
        }

        /// <summary>Режим ФР</summary>
        public KkmMode Mode
        {
            get { return KkmMode.FromCode(DeviceMetrics.Mode); }
        }

        /// <summary>Принтер ФР</summary>
        public KkmPrinter Printer { get; private set; }

        /// <summary>Принтер кассы (null, если у кассы его нет)</summary>
        protected virtual PrinterFacade CashboxPrinter
        {
            get { return null; }
        }
    }

    /// <summary>Оператор ККМ, от имени которого выполняется команда печати</summary>
    internal class ShtrihKkm
    {
        /// <summary>Порядковый номер оператора</summary>
        public byte OperatorNumber { get; set; }
    }

    /// <summary>
    /// Принтер ФР: строки шрифтами ФР, жирная строка, строки графики (до <see cref="RasterLines"/>), линия и отрезка
    /// на принтере кассы (<see cref="PrinterFacade"/>).
    /// </summary>
    internal class KkmPrinter
    {
        /// <summary>Строк графики в памяти ФР</summary>
        public const int RasterLines = 1200;

        private readonly Func<PrinterFacade> printer;
        private readonly Func<EmulatorPrintBuffer> fonts;
        private readonly Dictionary<int, byte[]> raster = new Dictionary<int, byte[]>();

        public KkmPrinter(Func<PrinterFacade> printer, Func<EmulatorPrintBuffer> fonts)
        {
            this.printer = printer;
            this.fonts = fonts;
        }

        /// <summary>Первый номер шрифта ФР</summary>
        public byte MinFontNumber
        {
            get { return fonts().Font; }
        }

        /// <summary>Последний номер шрифта ФР</summary>
        public byte MaxFontNumber
        {
            get { return fonts().FontCount; }
        }

        /// <summary>Шрифт принтера по номеру шрифта ФР</summary>
        public PrinterFont GetFont(byte number)
        {
            return fonts().FontCode(number);
        }

        /// <summary>Строка шрифтом по умолчанию; wrap — длинный текст переносится по ширине строки</summary>
        public void PrintText(string text, bool wrap)
        {
            PrintText(PrinterFont.Regular, text);
        }

        public void PrintText(PrinterFont font, string text)
        {
            Run(facade => facade.PrintLine(font, text));
        }

        public void PrintBoldText(string text)
        {
            Run(facade => facade.PrintBoldLine(text));
        }

        /// <summary>Строка графики в память ФР (строки с 1)</summary>
        public void PutRasterData(int line, byte[] data)
        {
            CheckLine(line);
            raster[line] = data;
        }

        /// <summary>Печать строк графики first…last</summary>
        public void PrintRasterData(int first, int last)
        {
            CheckLine(first);
            CheckLine(last);
            if (first > last)
                throw new KkmException(ErrorCodes.InvalidParameter);
            var lines = Enumerable.Range(first, last - first + 1).Select(line => raster.TryGetValue(line, out var data) ? data : new byte[40]).ToList();
            Run(facade => facade.PrintImage(lines));
        }

        /// <summary>Линия: строка графики, напечатанная repeat раз</summary>
        public void DrawHorisontalLine(int repeat, byte[] data)
        {
            Run(facade => facade.PrintImage(Enumerable.Repeat(data, repeat).ToList()));
        }

        /// <summary>Протяжка чековой ленты</summary>
        public void Feed(byte lines)
        {
            Run(facade => facade.Feed(lines));
        }

        public void Cut(PaperCutType type)
        {
            Run(facade => facade.Cut(type == PaperCutType.Partial ? PrinterCutMode.Partial : PrinterCutMode.Full));
        }

        /// <summary>Отрезка после чека: чек допечатан, отрезка та же</summary>
        public void CutAfterReceipt(PaperCutType type)
        {
            Cut(type);
        }

        private static void CheckLine(int line)
        {
            if (line < 1 || line > RasterLines)
                throw new KkmException(ErrorCodes.InvalidParameter);
        }

        /// <summary>Печать на принтере кассы; у кассы без принтера (эмулятор) печатать нечего</summary>
        private void Run(Action<PrinterFacade> print)
        {
            var facade = printer();
            if (facade != null)
                print(facade);
        }
    }

}

namespace DradaRex.PrintModule.Core
{
    /// <summary>Вид отрезки (команды ФР и построители документов)</summary>
    internal enum PaperCutType
    {
        None,
        Full,
        Partial
    }
}
