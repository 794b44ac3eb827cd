using System;
using System.ComponentModel;
using DradaRex.PrintModule.Core.Configuration.Printers.Base;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Resources;
using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Core.Configuration.Printers
{
    [Serializable]
    internal class MebiusSettings : PrinterWithPassword<string>
    {
        [GlobalizedProperty("Connection", DescriptionResourceName = "ConnectionDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        public MebiusSettings()
        {
            Connection = new SerialPortConfiguration();
        }

        public override void Validate()
        {
            base.Validate();

            if (string.IsNullOrEmpty(Password))
            {
                throw new Exception("Password can't be empty");
            }

            Connection.Validate();
        }
    }

    [Serializable]
    internal class PrimSettings : PrinterWithPassword<string>
    {
        [GlobalizedProperty("Connection", DescriptionResourceName = "ConnectionDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        [DefaultValue(PrimModelEnum.Prim88)]
        [GlobalizedProperty("Model", DescriptionResourceName = "ModelDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(PrimModelEnumTypeConverter))]
        public PrimModelEnum Model { get; set; }

        public PrimSettings()
        {
            Connection = new SerialPortConfiguration();
            Model = PrimModelEnum.Prim88;
        }

        public override void Validate()
        {
            base.Validate();
            Connection.Validate();
        }
    }
}
