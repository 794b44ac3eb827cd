using System;
using DradaRex.PrintModule.Devices.Drivers.Printers;

namespace DradaRex.PrintModule.Devices
{
    internal static class PrinterFontExtension
    {
        public static string GetName(this PrinterFont printerFont)
        {
            return printerFont.ToString();
        }

        public static PrinterFont GetPrinterFont(this string name)
        {
            PrinterFont target;
            if (Enum.TryParse(name, true, out target))
            {
                return target;
            }
            if (name.StartsWith("Bold", StringComparison.OrdinalIgnoreCase))
            {
                return PrinterFont.Bold;
            }
            if (name.StartsWith("Shtrih", StringComparison.OrdinalIgnoreCase))
            {
                var shrihtIndex = (byte)Convert.ToInt32(name.Split('|')[1]);
                switch (shrihtIndex)
                {
                    case 1: return PrinterFont.Shtrih1;
                    case 2: { return PrinterFont.Shtrih2; }
                    case 3: { return PrinterFont.Shtrih3; }
                    case 4: { return PrinterFont.Shtrih4; }
                    case 5: { return PrinterFont.Shtrih5; }
                    case 6: { return PrinterFont.Shtrih6; }
                    case 7: { return PrinterFont.Shtrih7; }
                }
            }
            return PrinterFont.Regular;
        }
    }
}
