using System.Collections.Generic;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;

namespace DradaRex.PrintModule.Core {
    internal class ShortPrinterDescriptionConverter : PrinterDescriptionConverterBase
    {
        protected override IEnumerable<EscPosPrinterDescriptionBase> GetDescriptions()
        {
            return new List<EscPosPrinterDescriptionBase> { new RongtaRP80ModelDescription(), new Sam4SGiant100ModelDescription(true), new EscPosPrinterDescriptionBase() };
        }
    }
}
