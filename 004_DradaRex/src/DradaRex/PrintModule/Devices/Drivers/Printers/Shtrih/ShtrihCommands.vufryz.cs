/*
 * Explicitly implements IShtrihPrinterCommands and Shtrih_FR on the partial ShtrihCommands class.
 * Each member is a one-line forward to a named command method, so calls through either interface
 * reach the same methods as direct calls. The interface names are shared overloads told apart only
 * by parameter list, so the argument types at the call site choose the command. These members can
 * be reached only through an interface-typed reference.
 */
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih
{
    /// <summary>Команды ФР под именами, которыми их зовёт принтер ФР (ShtrihReceiptPrinterBase, ShtrihBaseValueProvider)</summary>
    public partial class ShtrihCommands : IShtrihPrinterCommands, Shtrih_FR
    {
        byte[] IShtrihPrinterCommands.rloupl(byte table, ushort row, byte field) { return ReadTable(table, row, field); }

        void IShtrihPrinterCommands.rloupm(string text) { PrintLine(text); }

        void IShtrihPrinterCommands.rloupl(byte font, string text) { PrintLineWithFont(font, text); }

        /// <summary>
        /// A lone string selects the bold line, while rloupm with a string prints a plain one.
        /// </summary>
        void IShtrihPrinterCommands.rloupl(string text) { PrintBoldLine(text); }

        void IShtrihPrinterCommands.rloupm(byte lineCount) { Feed(lineCount); }

        void IShtrihPrinterCommands.rloupl(SHTRIHCutType cutType) { Cut(cutType); }

        void IShtrihPrinterCommands.rloupl(short lineNumber, byte[] data) { LoadExtendedGraphics(lineNumber, data); }

        void IShtrihPrinterCommands.rloupl(short firstLine, short lastLine) { PrintExtendedGraphics(firstLine, lastLine); }

        ShtrihShortState IShtrihPrinterCommands.rloupl() { return RequestShortState(); }

        ShtrihFontParameters IShtrihPrinterCommands.rloupl(byte font) { return GetFontParameters(font); }

        void IShtrihPrinterCommands.rloupl(byte[] barcode) { PrintBarcode(barcode); }

        void IShtrihPrinterCommands.rloupm() { ContinuePrinting(); }

        void IShtrihPrinterCommands.rloupm(short repeatCount, byte[] data) { PrintGraphicLine(repeatCount, data); }

        void IShtrihPrinterCommands.aop() { Beep(); }

        /// <summary>
        /// Same table read as rloupl(byte, ushort, byte), exposed under the Shtrih_FR interface.
        /// </summary>
        byte[] Shtrih_FR.CheckRealTimeClockError(byte table, ushort row, byte field) { return ReadTable(table, row, field); }
    }
}
