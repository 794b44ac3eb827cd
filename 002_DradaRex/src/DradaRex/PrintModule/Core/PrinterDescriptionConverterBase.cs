using System;
using System.Collections.Generic;
using System.ComponentModel;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using System.Globalization;

namespace DradaRex.PrintModule.Core {
    internal abstract class PrinterDescriptionConverterBase : ExpandableObjectConverter
    {
        private readonly Dictionary<string, EscPosPrinterDescriptionBase> descriptions;
        protected abstract IEnumerable<EscPosPrinterDescriptionBase> GetDescriptions();

        public PrinterDescriptionConverterBase()
        {
            var collection = GetDescriptions();
            this.descriptions = new Dictionary<string, EscPosPrinterDescriptionBase>();
            foreach (var item in collection)
            {
                this.descriptions.Add(item.ToString(), item);
            }
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(this.descriptions.Values);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value == null)
            {
                return null;
            }
            return this.descriptions[value.ToString()];
        }
    }
}
