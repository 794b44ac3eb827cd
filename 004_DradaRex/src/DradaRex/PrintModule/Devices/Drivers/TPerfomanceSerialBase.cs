using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace DradaRex.PrintModule.Devices.Drivers
{
   internal abstract class TPerfomanceSerialBase : IDisposable
   {
      private CPublisher<SerialPort> portPublisher;

      protected abstract SerialPort CreatePort();

      protected TPerfomanceSerialBase()
      {
         this.PortPublisher = new CLazyPublisher<SerialPort>(CreatePort);
      }

      protected CPublisher<SerialPort> PortPublisher
      {
         get { return portPublisher; }
         set { portPublisher = value; }
      }

      protected virtual SerialPort Port
      {
         get { return PortPublisher.Value; }
      }

      protected virtual Int32 DsrPollInterval
      {
         get { return 2; }
      }

      public virtual void Dispose()
      {
         if (PortPublisher == null)
         {
            return;
         }

         PortPublisher.Dispose();
      }

      public virtual void Write(params Byte[] data)
      {
         WaitForDsr();

         WriteDirect(data);
      }

      public virtual void WriteDirect(params Byte[] data)
      {
         Port.Write(data, 0, data.Length);
      }

      public virtual Byte[] ReadAll()
      {
         var buffer = new Byte[Port.BytesToRead];
         Port.Read(buffer, 0, buffer.Length);

         return buffer;
      }

      public virtual Byte ReadByte()
      {
         var value = Port.ReadByte();
         if (value == -1)
         {
            throw new EndOfStreamException();
         }

         return (Byte)value;
      }

      protected virtual void WaitForDsr()
      {
         if (!Port.DtrEnable)
         {
            return;
         }

         var stopwatch = Stopwatch.StartNew();
         while (!Port.DsrHolding)
         {
            var interval = DsrPollInterval;
            if (interval > 0)
            {
               Thread.Sleep((Int32)interval);
            }

            if (Port.WriteTimeout == Timeout.Infinite)
            {
               continue;
            }

            var elapsed = stopwatch.Elapsed;
            if (elapsed.TotalMilliseconds > Port.WriteTimeout)
            {
               throw new TimeoutException();
            }
         }
      }
   }
}
