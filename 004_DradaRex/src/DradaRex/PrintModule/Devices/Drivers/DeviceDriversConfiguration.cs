using System;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices.Drivers
{
   [Serializable]
   internal class DeviceDriversConfiguration
   {
      public PrinterTypeEnum Printer { get; set; }

      public IPrinterSettings PrinterSettings { get; set; }
   }
}
