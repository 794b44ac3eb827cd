using System;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Порт ФР ШТРИХ: побайтовый обмен с ожиданием символа</summary>
    public abstract class ShtrihSerialPort : IDisposable
    {
        /// <summary>Ожидание байта, мс</summary>
        public int Timeout { get; set; }

        /// <summary>Ожидание ответа на команду, мс</summary>
        public int CommandTimeout { get; set; }

        public abstract bool IsOpen { get; }

        public abstract void Open();

        public abstract void Close();

        public abstract void SendSomeBytes(byte[] data);

        /// <summary>Принятый байт; TimeoutException, если за timeout мс ничего не пришло</summary>
        public abstract byte WaitAckSymbol(int timeout);

        /// <summary>Читает и отбрасывает всё, что пришло</summary>
        public abstract void EmptyReceiveBuffer();

        public abstract void Dispose();
    }

    /// <summary>Порт ФР ШТРИХ над последовательным портом модуля печати (SerialPortFactory)</summary>
    public class ShtrihSerialPortAdapter : ShtrihSerialPort
    {
        private readonly IDeviceRS232 port;

        public ShtrihSerialPortAdapter(IDeviceRS232 port)
        {
            this.port = port;
            Timeout = 1000;
            CommandTimeout = 500;
        }

        public override bool IsOpen
        {
            get { return port.IsOpen; }
        }

        public override void Open()
        {
            port.Open();
        }

        public override void Close()
        {
            port.Close();
        }

        public override void SendSomeBytes(byte[] data)
        {
            port.Write(data);
        }

        public override byte WaitAckSymbol(int timeout)
        {
            return port.ReadByte(timeout);
        }

        public override void EmptyReceiveBuffer()
        {
            port.ReadBuffer();
        }

        public override void Dispose()
        {
            port.Dispose();
        }
    }
}
