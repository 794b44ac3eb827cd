/*
 * Opens a USB printer found by hexadecimal vendor and product IDs, claims its first interface and
 * moves bytes through endpoints with a two-second timeout. Any short or failed transfer becomes an
 * exception. The buffered subclass collects writes in memory and sends them as one transfer when a
 * timer, restarted by each write, runs out, or earlier when a read or disposal forces a flush. One
 * lock covers both paths, so the timer thread and callers never send overlapping parts.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using DradaRex.Utils;
using LibUsbDotNet;
using LibUsbDotNet.Main;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>
    /// Канал USB-принтера ESC/POS через LibUsbDotNet: устройство по коду производителя и продукта из пути принтера
    /// ("VVVV:PPPP", шестнадцатеричные, как <see cref="UsbVendorProduct"/>), запись в конечную точку 2, чтение из 1.
    /// </summary>
    internal class UsbChannel : IPort
    {
        private const int TransferTimeout = 2000;

        private readonly string printerPath;
        private UsbDevice device;
        private UsbEndpointReader reader;
        private UsbEndpointWriter writer;

        public UsbChannel(string printerPath)
        {
            this.printerPath = printerPath;
            Open();
        }

        public event EventHandler Reconnected;

        public bool IsOpen
        {
            get { return device != null && device.IsOpen; }
        }

        private void Open()
        {
            // A null path becomes empty and fails the two-part check. "1A2B:3C4D" parses to vid
            // 0x1A2B and pid 0x3C4D, while "1A2B" or "1A:2B:3C" throw IOException before any
            // device is searched.
            string[] ids = (printerPath ?? "").Split(':');
            int vid, pid;
            if (ids.Length != 2 || !int.TryParse(ids[0], NumberStyles.HexNumber, null, out vid) || !int.TryParse(ids[1], NumberStyles.HexNumber, null, out pid))
                throw new IOException("USB " + printerPath);

            device = UsbDevice.OpenUsbDevice(registry => registry.Vid == vid && registry.Pid == pid);
            if (device == null)
                throw new IOException("USB " + printerPath + ": " + UsbDevice.LastErrorString);

            // Configuration 1 and interface 0 are set only when the opened device exposes
            // IUsbDevice; otherwise the endpoints are opened directly.
            var usbDevice = device as IUsbDevice;
            if (usbDevice != null)
            {
                usbDevice.SetConfiguration(1);
                usbDevice.ClaimInterface(0);
            }
            reader = device.OpenEndpointReader(ReadEndpointID.Ep01);
            writer = device.OpenEndpointWriter(WriteEndpointID.Ep02);
            Reconnected?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Write(byte[] data)
        {
            Send(data);
        }

        protected void Send(byte[] data)
        {
            int written;
            ErrorCode error = writer.Write(data, 0, data.Length, TransferTimeout, out written);
            // A partial write counts as a failure, so a caller never goes on after only some of
            // the bytes were sent.
            if (error != ErrorCode.None || written != data.Length)
                throw new IOException("USB " + printerPath + ": " + error + " " + UsbDevice.LastErrorString);
        }

        public virtual byte[] Read(int count)
        {
            var buffer = new byte[count];
            int read;
            ErrorCode error = reader.Read(buffer, 0, count, TransferTimeout, out read);
            // The read must return exactly count bytes within the timeout. Fewer, including zero,
            // throws TimeoutException, so a caller asking for one status byte gets either that
            // byte or an exception.
            if (error != ErrorCode.None || read != count)
                throw new TimeoutException("USB " + printerPath + ": " + error);
            return buffer;
        }

        public virtual void Dispose()
        {
            // A second Dispose returns here, because device is cleared below.
            if (device == null)
                return;
            (device as IUsbDevice)?.ReleaseInterface(0);
            device.Close();
            device = null;
            UsbDevice.Exit();
        }
    }

    /// <summary>
    /// Канал USB-принтера, который копит запись и передаёт её одним пакетом, когда запись стихла на bufferTimeout мс,
    /// перед чтением и при закрытии.
    /// </summary>
    internal class BufferedUsbChannel : UsbChannel
    {
        private readonly object sync = new object();
        private readonly MemoryStream buffer = new MemoryStream();
        private readonly Timer timer;
        private readonly int bufferTimeout;

        public BufferedUsbChannel(string printerPath, int bufferTimeout) : base(printerPath)
        {
            this.bufferTimeout = bufferTimeout;
            timer = new Timer(state =>
            {
                try
                {
                    Flush();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            });
        }

        public override void Write(byte[] data)
        {
            lock (sync)
            {
                buffer.Write(data, 0, data.Length);
                // Each write restarts the one-shot timer. With bufferTimeout 50, writes at 0, 30
                // and 60 ms are sent together at about 110 ms.
                timer.Change(bufferTimeout, Timeout.Infinite);
            }
        }

        private void Flush()
        {
            lock (sync)
            {
                if (buffer.Length == 0)
                    return;
                byte[] data = buffer.ToArray();
                // The buffer is emptied before Send, so bytes from a failed transfer are dropped
                // rather than sent again by the next flush.
                buffer.SetLength(0);
                Send(data);
            }
        }

        public override byte[] Read(int count)
        {
            // Flushing first ensures the printer has received any pending command before its reply
            // is read.
            Flush();
            return base.Read(count);
        }

        public override void Dispose()
        {
            // The timer is disposed before the last flush, so no further timer flush is scheduled;
            // a callback already running waits on the lock.
            timer.Dispose();
            Flush();
            base.Dispose();
        }
    }
}
