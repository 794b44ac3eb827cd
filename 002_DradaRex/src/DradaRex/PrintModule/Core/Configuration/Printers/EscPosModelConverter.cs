/*
 * Type converter that offers a fixed list of ESC/POS model descriptions as the only allowed
 * choices. It turns a name string back into the description whose ToString equals that name.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;

namespace DradaRex.PrintModule.Core.Configuration.Printers
{
    /// <summary>Выбор модели ESC/POS принтера из известных описаний (EscPosModelConverter — COM, EscPosModelConverter — USB).</summary>
    internal class EscPosModelConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Creates new instances on every call, so ConvertFrom has to match models by their name
        /// rather than by reference.
        /// </summary>
        private static EscPosPrinterDescriptionBase[] Models() => new EscPosPrinterDescriptionBase[]
        {
            new EpsonTMModelDescription(),
            new OA48ModelDescription(),
            new PosiflexPP6900UBModelDescription(),
            new RongtaRP58UModelDescription(),
            new RongtaRP80ModelDescription(),
            new Sam4SEllix50Description(),
            new Sam4SGiant100ModelDescription()
        };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

        /// <summary>
        /// Exclusive: only the listed models can be chosen, and free text is not accepted.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(Models());

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string name)
                return Models().FirstOrDefault(m => m.ToString() == name);
            // Values that are not strings are handed to the base ExpandableObjectConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
