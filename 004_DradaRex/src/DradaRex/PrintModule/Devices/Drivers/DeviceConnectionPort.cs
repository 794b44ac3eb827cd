using System;
using System.IO.Ports;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Канал к принтеру (поставщик связи) в роли порта команд ESC/POS и денежного ящика (PrinterPortBase)</summary>
    internal sealed class DeviceConnectionPort : PrinterPortBase
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IDeviceConnection, DeviceConnectionPort> Ports = new System.Runtime.CompilerServices.ConditionalWeakTable<IDeviceConnection, DeviceConnectionPort>();
        private readonly IDeviceConnection connection;
        private bool disposed;

        public DeviceConnectionPort(IDeviceConnection connection)
            : base(new SerialPortConfiguration())
        {
            this.connection = connection;
        }

        protected override SerialPort ruvdxh()
        {
            throw new InvalidOperationException();
        }

        public override void ruvdxi(params byte[] data)
        {
            connection.Write(data);
        }

        public override byte[] Read(int count)
        {
            return connection.Read(count);
        }

        /// <summary>Освобождает канал (закрывает порт) один раз: принтер и ящик делят один порт</summary>
        public override void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            connection.Dispose();
        }

        /// <summary>Порт команд над каналом, один на канал (сам канал, если он уже такой порт)</summary>
        public static PrinterPortBase For(IDeviceConnection connection)
        {
            return connection as PrinterPortBase ?? Ports.GetValue(connection, c => new DeviceConnectionPort(c));
        }
    }
}
