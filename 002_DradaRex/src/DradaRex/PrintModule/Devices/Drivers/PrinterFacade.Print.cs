using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Specific;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>
    /// Печать команд ФР на принтере кассы: строка шрифтом, жирная строка, строки графики (по 1 биту на точку), отрезка.
    /// </summary>
    internal static class PrinterFacadePrintExtensions
    {
        public static void PrintLine(this PrinterFacade facade, PrinterFont font, string text)
        {
            var printer = facade.Printer;
            if (printer is IPrinterDevice device) device.PrintText(font, text);
            else if (printer is IPrinter line) line.PrintLine(font, text);
            else if (printer is vufrwz shtrih) shtrih.xnpusd(font, text);
        }

        public static void PrintBoldLine(this PrinterFacade facade, string text)
        {
            if (facade.Printer is FilePrinter file)
            {
                file.SetBold(SwitchState.On);
                file.PrintText(PrinterFont.Bold, text);
                file.SetBold(SwitchState.Off);
            }
            else facade.PrintLine(PrinterFont.Bold, text);
        }

        /// <summary>Строки графики: загрузка в принтер и печать</summary>
        public static void PrintImage(this PrinterFacade facade, IList<byte[]> lines)
        {
            if (lines.Count == 0)
                return;
            var printer = facade.Printer;
            for (short i = 0; i < lines.Count; i++)
            {
                if (printer is FilePrinter file) file.SetImageLine((short)(i + 1), lines[i]);
                else if (printer is EscPosThermalPrinter escPos) escPos.SetImageLine((short)(i + 1), lines[i]);
                else if (printer is vufrwz shtrih) shtrih.xnpusj((short)(i + 1), lines[i]);
            }
            if (printer is FilePrinter filePrinter) filePrinter.PrintImageLines(1, (short)lines.Count);
            else if (printer is EscPosThermalPrinter escPosPrinter) escPosPrinter.PrintImageLines(1, (short)lines.Count);
            else if (printer is vufrwz shtrihPrinter) shtrihPrinter.xnpusk(1, (short)lines.Count);
        }

        public static void Cut(this PrinterFacade facade, CutMode mode)
        {
            var printer = facade.Printer;
            if (printer is IPrinterDevice device) device.Cut();
            else if (printer is IPrinter line) line.FeedAndCut(mode);
            else if (printer is vufrwz shtrih) shtrih.xnpush(mode == CutMode.Partial ? vufrxa.olrbbl : vufrxa.olrbbk);
        }
    }
}
