using System;

namespace DradaRex.PrintModule.Devices.Drivers
{
   public class UsbControlDevice : IUsbControl, IDisposable
   {
      private readonly UsbDeviceConnection connection;

      public UsbControlDevice(UsbDeviceConnection connection)
      {
         this.connection = connection;
      }

      protected UsbDeviceConnection Connection
      {
         get { return connection; }
      }

      public void WriteControl(byte request, ushort value, byte index, byte[] data)
      {
         Connection.ControlTransfer(request, value, index, data);
      }

      public byte[] ReadControl(byte request, ushort value, byte length)
      {
         return Connection.ControlTransfer(request, value, length);
      }

      public void Dispose()
      {
         Connection.Dispose();
      }
   }
}
