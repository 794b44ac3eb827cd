using System.Collections.Generic;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;

namespace DradaRex.PrintModule.Core {
    internal class FullPrinterDescriptionConverter : PrinterDescriptionConverterBase
    {
        protected override IEnumerable<EscPosPrinterDescriptionBase> GetDescriptions()
        {
            return new List<EscPosPrinterDescriptionBase> {
                                                               new RongtaRP80ModelDescription(),
                                                               new RongtaRP58UModelDescription(),
                                                               new PosiflexPP6900UBModelDescription(),
                                                               new Sam4SGiant100ModelDescription(false),
                                                               new EpsonTMModelDescription(),
                                                               new OA48ModelDescription(),
                                                               new Sam4SEllix50Description(),
                                                               new EscPosPrinterDescriptionBase(),
                                                           };
        }
    }
}
