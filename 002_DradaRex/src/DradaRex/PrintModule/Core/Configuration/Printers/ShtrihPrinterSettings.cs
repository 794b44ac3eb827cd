using System;
using System.ComponentModel;
using DradaRex.PrintModule.Core.Configuration.Printers.Base;
using DradaRex.PrintModule.Devices;
using DradaRex.Resources;
using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Core.Configuration.Printers
{
    [Serializable]
    internal class ShtrihPrinterSettings : PrinterWithPassword<int>
    {
        [GlobalizedProperty("Connection", DescriptionResourceName = "ConnectionDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        public ShtrihPrinterSettings()
        {
            Password = 30;
            Connection = new SerialPortConfiguration();
        }

        public override void Validate()
        {
            base.Validate();
            Connection.Validate();
        }
    }
}
