using System.Collections.Generic;
using System.Threading;
using DradaRex.PrintModule.Devices;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Порт принтера ESC/POS, который копит команды и отдаёт их одной записью, когда новых нет bufferTimeout мс</summary>
    internal class BufferedSerialPortChannel : SerialPrinterPort
    {
        private readonly List<byte> buffer = new List<byte>();
        private readonly Timer flushTimer;
        private readonly int bufferTimeout;

        public BufferedSerialPortChannel(SerialPortConfiguration configuration, int bufferTimeout)
            : base(configuration)
        {
            this.bufferTimeout = bufferTimeout;
            flushTimer = new Timer(state => Flush());
        }

        public override void ruvdxi(params byte[] data)
        {
            lock (buffer)
            {
                buffer.AddRange(data);
                flushTimer.Change(bufferTimeout, Timeout.Infinite);
            }
        }

        public override byte[] ReadResponse(params byte[] command)
        {
            Flush();
            return base.ReadResponse(command);
        }

        private void Flush()
        {
            lock (buffer)
            {
                if (buffer.Count == 0)
                    return;
                base.ruvdxi(buffer.ToArray());
                buffer.Clear();
            }
        }
    }
}
