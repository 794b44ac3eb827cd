// Stand-in for POS for .NET (Microsoft.PointOfService): only the members the print module calls.
// The logical device names are a setting: the environment variable POS_DEVICES lists them as "Name=host:port;…",
// each naming the TCP address on this machine of an ESC/POS device stand-in (stubs/printer-capture). The printer
// that CreateInstance makes speaks ESC/POS to it: text in code page 866 ending each PrintNormal with LF, GS V for the
// cut, GS v 0 for a bitmap; its sensors (RecEmpty, RecNearEnd, CoverOpen) are the device's answers to DLE EOT 4 and 2,
// and printing without paper fails with ErrorCode.Extended, as a receipt printer's service object does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace Microsoft.PointOfService
{
    public enum ErrorCode
    {
        Success = 0,
        Closed = 101,
        Claimed = 102,
        NotClaimed = 103,
        NoService = 104,
        Disabled = 105,
        Illegal = 106,
        NoHardware = 107,
        Offline = 108,
        NoExist = 109,
        Exists = 110,
        Failure = 111,
        Timeout = 112,
        Busy = 113,
        Extended = 114
    }

    public enum ControlState
    {
        Closed = 1,
        Idle = 2,
        Busy = 3,
        Error = 4
    }

    public enum PowerState
    {
        Unknown = 2000,
        Online = 2001,
        Off = 2002,
        Offline = 2003,
        OffOffline = 2004
    }

    public enum HealthCheckLevel
    {
        Internal = 1,
        External = 2,
        Interactive = 3
    }

    public enum MapMode
    {
        Dots = 1,
        Twips = 2,
        English = 3,
        Metric = 4
    }

    public enum PrinterStation
    {
        None = 0,
        Journal = 1,
        Receipt = 2,
        Slip = 4
    }

    public static class DeviceType
    {
        public const string PosPrinter = "PosPrinter";
    }

    public class PosControlException : Exception
    {
        public PosControlException(string message, ErrorCode errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; private set; }
    }

    /// <summary>Устройство из списка POS_DEVICES</summary>
    public class DeviceInfo
    {
        internal DeviceInfo(string type, string logicalName, string address)
        {
            Type = type;
            LogicalNames = new[] { logicalName };
            Address = address;
        }

        public string Type { get; private set; }

        public string[] LogicalNames { get; private set; }

        internal string Address { get; private set; }
    }

    public class PosExplorer
    {
        /// <summary>Устройство по логическому имени; null, если его нет</summary>
        public DeviceInfo GetDevice(string type, string logicalName)
        {
            string devices = Environment.GetEnvironmentVariable("POS_DEVICES") ?? "";
            return devices.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split('='))
                .Where(parts => parts.Length == 2 && string.Equals(parts[0], logicalName, StringComparison.OrdinalIgnoreCase))
                .Select(parts => new DeviceInfo(type, parts[0], parts[1]))
                .FirstOrDefault();
        }

        public PosCommon CreateInstance(DeviceInfo device)
        {
            if (device == null)
                throw new PosControlException("device", ErrorCode.NoExist);
            if (device.Type != DeviceType.PosPrinter)
                throw new PosControlException(device.Type, ErrorCode.NoService);
            return new EscPosPrinterService(device);
        }
    }

    /// <summary>Общее для устройств: открытие, захват, включение</summary>
    public abstract class PosCommon
    {
        public abstract ControlState State { get; }

        public abstract PowerState PowerState { get; }

        public abstract bool Claimed { get; }

        public abstract bool DeviceEnabled { get; set; }

        public abstract void Open();

        public abstract void Claim(int timeout);

        public abstract void Release();

        public abstract void Close();

        public abstract string CheckHealth(HealthCheckLevel level);
    }

    public abstract class PosPrinter : PosCommon
    {
        public abstract MapMode MapMode { get; set; }

        public abstract bool AsyncMode { get; set; }

        public abstract string[] FontTypefaceList { get; }

        public abstract int RecLineChars { get; }

        public abstract int RecLineWidth { get; }

        public abstract int RecLineHeight { get; }

        public abstract bool CapRecNearEndSensor { get; }

        public abstract bool CapCoverSensor { get; }

        public abstract bool CapRecEmptySensor { get; }

        public abstract bool CapRecBold { get; }

        public abstract bool CapRecItalic { get; }

        public abstract bool CapRecPaperCut { get; }

        public abstract bool CapRecBitmap { get; }

        public abstract bool RecNearEnd { get; }

        public abstract bool CoverOpen { get; }

        public abstract bool RecEmpty { get; }

        public abstract void PrintNormal(PrinterStation station, string data);

        public abstract void CutPaper(int percentage);

        public abstract void PrintBitmap(PrinterStation station, string fileName, int width, int alignment);
    }

    /// <summary>Чековый принтер ESC/POS по TCP (заглушка устройства)</summary>
    internal class EscPosPrinterService : PosPrinter
    {
        private static readonly Encoding Cp866 = Encoding.GetEncoding(866);
        private readonly DeviceInfo device;
        private Socket socket;
        private bool opened, enabled;

        public EscPosPrinterService(DeviceInfo device)
        {
            this.device = device;
        }

        public override ControlState State
        {
            get { return opened ? ControlState.Idle : ControlState.Closed; }
        }

        public override PowerState PowerState
        {
            get { return socket == null ? PowerState.Unknown : PowerState.Online; }
        }

        public override bool Claimed
        {
            get { return socket != null; }
        }

        public override bool DeviceEnabled
        {
            get { return enabled; }
            set { RequireClaimed(); enabled = value; }
        }

        public override MapMode MapMode { get; set; } = MapMode.Dots;

        public override bool AsyncMode { get; set; }

        public override string[] FontTypefaceList
        {
            get { return new string[0]; }
        }

        public override int RecLineChars { get { return 42; } }

        public override int RecLineWidth { get { return 512; } }

        public override int RecLineHeight { get { return 24; } }

        public override bool CapRecNearEndSensor { get { return true; } }

        public override bool CapCoverSensor { get { return true; } }

        public override bool CapRecEmptySensor { get { return true; } }

        public override bool CapRecBold { get { return true; } }

        public override bool CapRecItalic { get { return false; } }

        public override bool CapRecPaperCut { get { return true; } }

        public override bool CapRecBitmap { get { return true; } }

        public override bool RecNearEnd
        {
            get { return (Query(4) & 0x0C) != 0; }
        }

        public override bool CoverOpen
        {
            get { return (Query(2) & 0x04) != 0; }
        }

        public override bool RecEmpty
        {
            get { return (Query(4) & 0x60) != 0; }
        }

        public override void Open()
        {
            opened = true;
        }

        /// <summary>Соединяется с устройством</summary>
        public override void Claim(int timeout)
        {
            if (!opened)
                throw new PosControlException("Open", ErrorCode.Closed);
            string[] address = device.Address.Split(':');
            var connection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { NoDelay = true, ReceiveTimeout = 1000 };
            try
            {
                connection.Connect(address[0], int.Parse(address[1]));
            }
            catch (SocketException ex)
            {
                connection.Close();
                throw new PosControlException(ex.Message, ErrorCode.NoHardware);
            }
            socket = connection;
            Send(0x1B, 0x40);
        }

        public override void Release()
        {
            enabled = false;
            if (socket != null)
                socket.Close();
            socket = null;
        }

        public override void Close()
        {
            Release();
            opened = false;
        }

        /// <summary>Устройство отвечает на запрос состояния</summary>
        public override string CheckHealth(HealthCheckLevel level)
        {
            Query(1);
            return "OK";
        }

        public override void PrintNormal(PrinterStation station, string data)
        {
            RequirePaper();
            Send(Cp866.GetBytes(data + "\n"));
        }

        public override void CutPaper(int percentage)
        {
            RequirePaper();
            Send(0x1D, 0x56, (byte)(percentage >= 100 ? 0 : 1));
        }

        /// <summary>Растр изображения (GS v 0), строки по ширине, кратной 8 точкам</summary>
        public override void PrintBitmap(PrinterStation station, string fileName, int width, int alignment)
        {
            RequirePaper();
            using (var bitmap = new Bitmap(fileName))
            {
                int bytesPerLine = (bitmap.Width + 7) / 8;
                var data = new List<byte> { 0x1D, 0x76, 0x30, 0, (byte)bytesPerLine, (byte)(bytesPerLine >> 8), (byte)bitmap.Height, (byte)(bitmap.Height >> 8) };
                for (int y = 0; y < bitmap.Height; y++)
                {
                    var line = new byte[bytesPerLine];
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                            line[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                    data.AddRange(line);
                }
                Send(data.ToArray());
            }
        }

        private void RequireClaimed()
        {
            if (socket == null)
                throw new PosControlException("Claim", ErrorCode.NotClaimed);
        }

        private void RequirePaper()
        {
            if (!enabled)
                throw new PosControlException("DeviceEnabled", ErrorCode.Disabled);
            if (RecEmpty)
                throw new PosControlException("Receipt paper is empty", ErrorCode.Extended);
        }

        private void Send(params byte[] data)
        {
            RequireClaimed();
            socket.Send(data);
        }

        /// <summary>DLE EOT n: байт состояния устройства</summary>
        private byte Query(byte request)
        {
            Send(0x10, 0x04, request);
            var answer = new byte[1];
            try
            {
                if (socket.Receive(answer) == 1)
                    return answer[0];
            }
            catch (SocketException)
            {
            }
            throw new PosControlException("No answer", ErrorCode.Timeout);
        }
    }
}
