using System;

namespace DradaRex.PrintModule.Devices.Drivers
{
   internal partial class EmptyDrawer : IDrawer, IDisposable
   {
      public void Open(byte pin)
      {
      }

      public void Dispose()
      {
      }
   }
}
