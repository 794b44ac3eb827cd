using System;
using DradaRex.PrintModule.Devices.Drivers;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Поставщик связи как порт принтера, который фабрика драйверов отдаёт принтеру и денежному ящику</summary>
    abstract partial class Provider : Drivers.IPort
    {
        public event EventHandler Reconnected;

        public bool IsOpen
        {
            get { return IsOpened; }
        }

        public void Write(byte[] data)
        {
            WriteRawData(data);
        }

        public byte[] Read(int count)
        {
            return ReadRawData(count);
        }
    }
}
