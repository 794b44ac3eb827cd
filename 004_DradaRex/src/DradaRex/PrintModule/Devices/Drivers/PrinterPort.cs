using System;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>
    /// Порт принтера с презентером (<see cref="Printers.Tsp100.Descriptor"/>) поверх порта, который фабрика создаёт для принтера.
    /// Ответы читаются ровно той длины, что запрошена, поэтому непрочитанных байтов не остаётся.
    /// </summary>
    internal class PrinterPort : IDisposable
    {
        private readonly IPort port;

        public PrinterPort(IPort port)
        {
            this.port = port;
            port.Reconnected += (sender, e) => Reconnected?.Invoke(this, e);
        }

        public event EventHandler Reconnected;

        public int BytesToRead
        {
            get { return 0; }
        }

        public void Write(byte[] data)
        {
            port.Write(data);
        }

        public byte[] Read(int count)
        {
            return port.Read(count);
        }

        public void Dispose()
        {
            port.Dispose();
        }
    }
}
