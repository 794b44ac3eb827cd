using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih
{
    /// <summary>Команды ФР под именами, которыми их зовёт принтер ФР (vufrzb, ShtrihBaseValueProvider)</summary>
    public partial class ShtrihCommands : vufryz, Shtrih_FR
    {
        byte[] vufryz.rloupl(byte table, ushort row, byte field) { return ReadTable(table, row, field); }

        void vufryz.rloupm(string text) { PrintLine(text); }

        void vufryz.rloupl(byte font, string text) { PrintLineWithFont(font, text); }

        void vufryz.rloupl(string text) { PrintBoldLine(text); }

        void vufryz.rloupm(byte lineCount) { Feed(lineCount); }

        void vufryz.rloupl(SHTRIHCutType cutType) { Cut(cutType); }

        void vufryz.rloupl(short lineNumber, byte[] data) { LoadExtendedGraphics(lineNumber, data); }

        void vufryz.rloupl(short firstLine, short lastLine) { PrintExtendedGraphics(firstLine, lastLine); }

        vufrzi vufryz.rloupl() { return RequestShortState(); }

        vufrzg vufryz.rloupl(byte font) { return GetFontParameters(font); }

        void vufryz.rloupl(byte[] barcode) { PrintBarcode(barcode); }

        void vufryz.rloupm() { ContinuePrinting(); }

        void vufryz.rloupm(short repeatCount, byte[] data) { PrintGraphicLine(repeatCount, data); }

        void vufryz.aop() { Beep(); }

        byte[] Shtrih_FR.CheckRealTimeClockError(byte table, ushort row, byte field) { return ReadTable(table, row, field); }
    }
}
