using System;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.Resources;
using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Core.Configuration.Printers.Base
{
    [Serializable]
    internal class PrinterWithPassword<T> : BaseSettings, IPrinterSettings
    {
        [GlobalizedProperty("Password", DescriptionResourceName = "PasswordDescription", ResourceType = typeof(NameResource))]
        public T Password { get; set; }
        
        public virtual void Validate()
        {
        }
    }
}
