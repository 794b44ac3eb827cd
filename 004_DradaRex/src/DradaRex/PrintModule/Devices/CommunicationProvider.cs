using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Devices
{
    class DelayCommunicationProvider : CommunicationProvider
    {
        private readonly Timer timer;
        private readonly int dateInterval;
        private readonly List<byte> rawDataList = new List<byte>();
        private readonly object writeLock = new object();

        public DelayCommunicationProvider(SerialPortConfiguration configuration, int delayMilliseconds) : base(configuration)
        {
            timer = new Timer(OnTimer);
            dateInterval = delayMilliseconds;
        }

        private void Flush()
        {
            lock (writeLock)
            {
                base.WriteRawData(rawDataList.ToArray());
                rawDataList.Clear();
            }
        }

        public override void WriteRawData(params byte[] codeArray)
        {
            Append(codeArray);
        }

        public override byte[] ReadRawData(int num)
        {
            if (rawDataList.Count > 0)
                Flush();

            return base.ReadRawData(num);
        }

        private void Append(byte[] rawData)
        {
            lock (writeLock)
            {
                rawDataList.AddRange(rawData);
                ResetTimer();
            }
        }

        private void ResetTimer()
        {
            timer.Change(TimeSpan.FromMilliseconds(dateInterval), TimeSpan.FromMilliseconds(-1));
        }

        public override void Dispose()
        {
            Flush();
            base.Dispose();
        }

        private void OnTimer(object state)
        {
            try
            {
                Flush();
            }
            catch (Exception ex)
            {
                Log.WriteOperationLog(ex);
            }
        }
    }

    class CommunicationProvider : Provider
    {
        protected readonly SerialPort SerialPort;

        public CommunicationProvider(SerialPortConfiguration configuration)
        {
            this.SerialPort = new SerialPort(configuration.PortName, (int)configuration.BaudRate)
            {
                ReadTimeout = configuration.Timeout,
                WriteTimeout = configuration.Timeout,
                DtrEnable = configuration.DtrEnable
            };

            this.SerialPort.Open();
        }

        /// <summary>
        /// 確認連接埠已開啟。
        /// </summary>
        protected void EnsureOpen()
        {
            if (!this.SerialPort.IsOpen)
                this.SerialPort.Open();
        }

        public override void Dispose()
        {
            if (this.SerialPort.IsOpen)
                this.SerialPort.Close();

            this.SerialPort.Dispose();
        }

        public override event EventHandler DataReceived;

        public override void WriteRawData(params byte[] codeArray)
        {
            this.EnsureOpen();
            this.SerialPort.WriteCode(codeArray);
        }

        public override byte[] ReadRawData(int num)
        {
            this.EnsureOpen();

            byte[] bytes = new byte[num];
            for (int read = 0; read < num; )
                read += this.SerialPort.Read(bytes, read, num - read);
            return bytes;
        }

        public override bool IsOpened => true;

        public override int DataToRead => this.SerialPort.BytesToRead;
    }

    /// <summary>
    /// 通訊提供者。
    /// </summary>
    abstract partial class Provider : IDisposable
    {
        /// <summary>
        /// 寫入裝置串流。
        /// </summary>
        public abstract void WriteRawData(params byte[] codeArray);

        /// <summary>
        /// 讀取裝置串流。
        /// </summary>
        public abstract byte[] ReadRawData(int num);

        /// <summary>
        /// 是否已開啟。
        /// </summary>
        public abstract bool IsOpened { get; }

        /// <summary>
        /// 待讀取的資料量。
        /// </summary>
        public virtual int DataToRead
        {
            get { return _DataToRead; }
            set { _DataToRead = value; }
        }

        private int _DataToRead;

        public abstract void Dispose();
        public abstract event EventHandler DataReceived;
    }
}
