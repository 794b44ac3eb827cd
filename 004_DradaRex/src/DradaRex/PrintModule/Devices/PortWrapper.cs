using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Порт устройства с ожиданием записи и чтения не дольше заданного (мс)</summary>
    internal interface IPort
    {
        void Close();

        void Write(int timeout, byte[] data);

        /// <summary>Байт или TimeoutException, если его нет за timeout мс</summary>
        int ReadByte(int timeout);
    }

    /// <summary>Последовательный порт устройства с его параметрами</summary>
    internal class SerialPortDevice
    {
        public SerialPortDevice(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, bool dtrEnable)
        {
            Port = new SerialPort(portName, baudRate, parity, dataBits, stopBits) { DtrEnable = dtrEnable };
        }

        public SerialPort Port { get; private set; }
    }

    /// <summary>Порт устройства поверх последовательного порта</summary>
    internal class PortWrapper : IPort
    {
        private readonly SerialPortDevice device;

        public PortWrapper(SerialPortDevice device)
        {
            this.device = device;
        }

        public void Open()
        {
            device.Port.Open();
        }

        public void Close()
        {
            device.Port.Close();
        }

        public void Write(int timeout, byte[] data)
        {
            device.Port.WriteTimeout = timeout;
            device.Port.Write(data, 0, data.Length);
        }

        public int ReadByte(int timeout)
        {
            device.Port.ReadTimeout = timeout;
            return device.Port.ReadByte();
        }
    }

    /// <summary>Значение, созданное при первом обращении</summary>
    internal class LazyValue<T> : Lazy<T>
    {
        public LazyValue(Func<T> factory) : base(factory)
        {
        }
    }

    internal static class EnumerableExtensions
    {
        public static string JoinStrings(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values);
        }

        /// <summary>Те же элементы в том же порядке</summary>
        public static bool ListEquals<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            return first.SequenceEqual(second);
        }

        /// <summary>Ответа нет или он пуст</summary>
        public static bool IsEmpty(this byte[] data)
        {
            return data == null || data.Length == 0;
        }
    }
}
