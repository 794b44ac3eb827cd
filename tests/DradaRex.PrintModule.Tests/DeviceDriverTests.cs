using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Configuration.Printers;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100;
using DradaRex.PrintModule.Devices.Enums;
using Microsoft.PointOfService;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Устройство ESC/POS за заглушками LibUsbDotNet и POS for .NET: stubs/printer-capture на порту TCP этой машины,
    /// который называют настройки LIBUSB_DEVICES и POS_DEVICES.
    /// </summary>
    internal sealed class NetworkPrinter : IDisposable
    {
        /// <summary>
        /// Python stub process that listens on Port and writes every byte it receives to Output;
        /// Dispose kills it if it is still running.
        /// </summary>
        private readonly Process _capture;

        public NetworkPrinter(params string[] options)
        {
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // the stub can bind the same number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Output = Path.Combine(TestFolder.Root, "device-" + Port);
            var repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "DradaRex.slnx"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // Extra options such as --no-paper are passed to the stub unchanged after the mode,
            // the endpoint and the capture path.
            _capture = Process.Start(new ProcessStartInfo("python3", $"{repo}/stubs/printer-capture/printer_capture.py escpos tcp:{Port} {Output} {string.Join(" ", options)}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits until the stub accepts a connection: up to 50 tries 100 ms apart, about 5 s in
            // all; after the last try the constructor returns either way.
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public int Port { get; private set; }

        public string Output { get; private set; }

        /// <summary>
        /// Re-reads the whole capture file on each access, so tests that print through a driver
        /// sleep briefly before reading it.
        /// </summary>
        public byte[] Bytes => File.ReadAllBytes(Output);

        public void Dispose()
        {
            // Stops only the stub; the capture file under TestFolder.Root is left on disk.
            if (!_capture.HasExited) _capture.Kill();
        }
    }

    /// <summary>Порт устройства Wincor, который хранит записанное и отдаёт заданные байты</summary>
    internal sealed class ScriptedWincorPort : DradaRex.PrintModule.Devices.IPort
    {
        /// <summary>
        /// Every byte the channel writes, in order; Replies is consumed one byte per ReadByte.
        /// </summary>
        public readonly List<byte> Written = new List<byte>();
        public readonly Queue<byte> Replies = new Queue<byte>();

        public void Close() { }

        public void Write(int timeout, byte[] data) => Written.AddRange(data);

        /// <summary>
        /// An empty Replies queue behaves like a silent device: each read throws TimeoutException,
        /// so a test scripts exactly how far an exchange gets.
        /// </summary>
        public int ReadByte(int timeout) => Replies.Count > 0 ? Replies.Dequeue() : throw new TimeoutException();
    }

    internal sealed class ScriptedWincorChannel : WincorChannel
    {
        /// <summary>
        /// The single port instance that CreatePortWrapper hands to the channel, so the test
        /// scripts and inspects the same object the channel uses.
        /// </summary>
        public readonly ScriptedWincorPort Port = new ScriptedWincorPort();

        public ScriptedWincorChannel() : base(new SerialPortConfiguration()) { }

        protected override DradaRex.PrintModule.Devices.IPort CreatePortWrapper() => Port;
    }

    /// <summary>Печатающий модуль киоска на USB за заглушкой LibUsbDotNet: одна попытка, чтение не дольше 300 мс</summary>
    internal sealed class KioskModule : MongooseBase
    {
        /// <summary>
        /// 0x0483 and pid form the vendor:product pair that LIBUSB_DEVICES maps to a TCP endpoint,
        /// as with 0483:5740 in the kiosk test.
        /// </summary>
        public KioskModule(int pid) : base(0x0483, pid, 300, 300, 1, 10) { }
    }

    /// <summary>Модуль на порту TCP этой машины: хранит каждую команду и отвечает ей следующим ответом по списку</summary>
    internal sealed class ScriptedKioskDevice
    {
        /// <summary>
        /// Bound to port 0 so the OS chooses a free port; Port exposes the number for
        /// LIBUSB_DEVICES.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// One entry per chunk the client sent, added from the background thread.
        /// </summary>
        public readonly List<byte[]> Requests = new List<byte[]>();

        public ScriptedKioskDevice(params string[] replies)
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            // Serves exactly one connection. For each scripted reply it reads one chunk of at most
            // 1024 bytes, records it as a request and answers with the reply's ASCII bytes, so a
            // command split over two reads would shift every later answer.
            new Thread(() =>
            {
                using (var client = _listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var buffer = new byte[1024];
                    foreach (var reply in replies)
                    {
                        int read = stream.Read(buffer, 0, buffer.Length);
                        Requests.Add(buffer.Take(read).ToArray());
                        var answer = System.Text.Encoding.ASCII.GetBytes(reply);
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                // After the last reply the listener is stopped, so later connection attempts are
                // refused.
                _listener.Stop();
            }) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }
    }

    /// <summary>Порт принтера GP-58, который хранит записанное и отдаёт заданные поля состояния и байты</summary>
    internal sealed class ScriptedGp58Port : Gp58Printer.IPort
    {
        public readonly List<byte> Written = new List<byte>();
        public readonly List<string> Queries = new List<string>();
        /// <summary>
        /// Returned for every query, so a test edits one field in place to script the next status.
        /// </summary>
        public string[] StatusFields;
        /// <summary>
        /// Returned for every read, whatever the driver asked for.
        /// </summary>
        public byte RealtimeByte;

        /// <summary>
        /// Records each query as name and code, e.g. "GP58 112"; the arguments are ignored.
        /// </summary>
        public string[] query(string name, int code, string[] arguments) { Queries.Add(name + " " + code); return StatusFields; }
        public string[] query(byte[] response) => StatusFields;
        public void write(byte[] data) => Written.AddRange(data);
        public void writeDirect(byte[] data) => Written.AddRange(data);
        public byte read() => RealtimeByte;
        public byte[] readAll() => new byte[0];
        public void Dispose() { }
    }

    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so no other test of this collection
    /// changes the process-wide environment variables set here mid-run.
    /// </summary>
    [Collection("Print module data")]
    public class DeviceDriverTests
    {
        /// <summary>
        /// Runs the module's test print for one printer type through CashboxContainerFacade.todson,
        /// with the ShtrihFrF emulator model and a medium QR size.
        /// </summary>
        private static void TestPrint(PrinterTypeEnum type, IPrinterSettings settings)
        {
            CashboxContainerFacade.todson(new PrinterConfiguration { Type = type, Properties = settings }, EmulatorModelEnum.ShtrihFrF, QRSizeEnum.Medium);
        }

        /// <summary>
        /// Byte substring search that tries each start offset from 0 to data.Length - part.Length:
        /// offsets 0 to 2 for 5 bytes of data and a 3-byte part. An empty part always matches.
        /// </summary>
        private static bool Contains(byte[] data, params byte[] part)
        {
            return data.Length >= part.Length && Enumerable.Range(0, data.Length - part.Length + 1).Any(i => data.Skip(i).Take(part.Length).SequenceEqual(part));
        }

        /// <summary>
        /// Today's date as dd.MM.yy in ASCII, fixed once when the class is first used; test prints
        /// are checked to contain it.
        /// </summary>
        private static readonly byte[] Date = System.Text.Encoding.ASCII.GetBytes(DateTime.Now.ToString("dd.MM.yy"));

        [Fact]
        public void UsbEscPosTestPrintGoesToTheDeviceFoundByVendorAndProduct()
        {
            using (var device = new NetworkPrinter())
            {
                // The stub stands in for USB device 0416:5011; the second print below uses
                // 0416:5012, which has no mapping.
                Environment.SetEnvironmentVariable("LIBUSB_DEVICES", "0416:5011=127.0.0.1:" + device.Port);
                TestPrint(PrinterTypeEnum.UsbEscPosPrinter, new UsbEscPosPrinterSettings { PrinterPath = "0416:5011", Model = new EpsonTMModelDescription(), BufferTimeoutInMs = 20 });
                // Lets the driver's buffered output reach the capture file before it is read.
                Thread.Sleep(300);

                var bytes = device.Bytes;
                // A print starts with ESC @ and ends with GS V 1, and the date shows that the body
                // of the test print got through.
                Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
                Assert.True(Contains(bytes, Date));
                Assert.Equal(new byte[] { 0x1D, 0x56, 0x01 }, bytes.Skip(bytes.Length - 3));

                // A device path with no LIBUSB_DEVICES entry surfaces as an IOException whose
                // message names the path.
                var missing = Assert.ThrowsAny<IOException>(() => TestPrint(PrinterTypeEnum.UsbEscPosPrinter, new UsbEscPosPrinterSettings { PrinterPath = "0416:5012", Model = new EpsonTMModelDescription() }));
                Assert.Contains("0416:5012", missing.Message);
            }
        }

        [Fact]
        public void UsbChannelReadsTheDeviceStatusAfterTheBufferedWrites()
        {
            using (var device = new NetworkPrinter("--no-paper"))
            {
                Environment.SetEnvironmentVariable("LIBUSB_DEVICES", "0416:5013=127.0.0.1:" + device.Port);
                using (var channel = new BufferedUsbChannel("0416:5013", 1000))
                {
                    // Two buffered writes, ESC @ and then DLE EOT 4, must both reach the device
                    // before the read gets the stub's answer.
                    channel.Write(new byte[] { 0x1B, 0x40 });
                    channel.Write(new byte[] { 0x10, 0x04, 0x04 });
                    Assert.Equal(new byte[] { 0x7E }, channel.Read(1));                                     // датчики рулона: бумаги нет
                }
                // The device received exactly the two writes, joined in order, and nothing for the
                // read itself.
                Assert.Equal(new byte[] { 0x1B, 0x40, 0x10, 0x04, 0x04 }, device.Bytes);
            }
        }

        [Fact]
        public void Tg2480HTestPrintConfiguresThePresenterAndPresentsTheTicket()
        {
            using (var printer = new CapturedPrinter("escpos"))
            {
                // CapturedPrinter supplies the serial connection, and the test print goes through
                // the full TG2480H driver.
                TestPrint(PrinterTypeEnum.CustomTG2480H, new Tg2480HSettings { Connection = printer.Connection, RetractTimeout = 0 });
                Thread.Sleep(300);

                var bytes = printer.Bytes;
                Assert.Equal(new byte[] { 0x1B, 0x74, 0, 0x1B, 0x40 }, bytes.Take(5));                            // таблица 437, сброс
                Assert.True(Contains(bytes, 0x1B, 0x74, 7));                                                 // таблица 7: cp866
                // GS W nL nH: 0x60 + 0x02 × 256 = 608 dots, which is 76 mm at 8 dots per mm.
                Assert.True(Contains(bytes, 0x1D, 0x57, 0x60, 0x02));                                       // ширина печати 76 мм × 8 точек
                Assert.True(Contains(bytes, 0x1D, 0x65, 20));                                               // презентер: втягивать чек
                Assert.True(Contains(bytes, Date));
                Assert.Equal(new byte[] { 0x1D, 0x56, 0x00, 0x1D, 0x65, 0x03, 12 }, bytes.Skip(bytes.Length - 7));   // отрезка, чек в презентер
            }
        }

        [Fact]
        public void Tg2480HStatusIsReadFromItsFullStatusBytes()
        {
            // The stub started with --no-paper answers the status request with the paper both out
            // and near its end.
            using (var printer = new CapturedPrinter("escpos", "--no-paper"))
            using (var descriptor = new Descriptor(new PrinterPort(new SerialPrinterPort(printer.Connection)), 80, true, false, false, false, TimeSpan.Zero))
            {
                Assert.True(descriptor.IsPaperOut);
                Assert.True(descriptor.IsPaperNearEnd);
                Assert.True(descriptor.IsConnected);
                Assert.False(descriptor.IsReady);
                // The last 3 bytes written are the full-status request the flags above were
                // decoded from.
                Assert.Equal(new byte[] { 0x10, 0x04, 20 }, printer.Bytes.Skip(printer.Bytes.Length - 3));
            }
        }

        [Fact]
        public void Tg2480HPrintsTheQrCodeImageAsBandsOf24DotColumns()
        {
            var port = new RecordingPort();
            var facade = new PrinterFacade(new Descriptor(new PrinterPort(port), 80, true, false, false, false, TimeSpan.Zero));
            // Drops whatever construction wrote, so the offsets below count from the first QR
            // byte.
            port.Written.Clear();

            facade.PrintQrCode("abc", QRSizeEnum.Small);

            var bytes = port.Written.ToArray();
            // Counts the ESC * 33 headers anywhere in the output, one per 24-dot band.
            int bands = Enumerable.Range(0, bytes.Length - 2).Count(i => bytes[i] == 0x1B && bytes[i + 1] == 0x2A && bytes[i + 2] == 33);
            Assert.Equal(new byte[] { 0x1B, 0x55, 1, 0x1B, 0x33, 0, 0x1B, 0x2A, 33 }, bytes.Take(9));              // в одну сторону, полоса ESC * 33
            // 60 rows / 24 = 2.5, rounded up to 3 bands.
            Assert.Equal(3, bands);                                                                        // 60 строк: 3 полосы по 24 точки
            Assert.Equal(64, bytes[9] | bytes[10] << 8);                                                   // 60 точек в ширину, до целых байтов
            // Column c of the first band starts at 11 + 3c, after the 9 prefix bytes and nL, nH,
            // with 3 bytes per column; column 8 therefore starts at 35.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0x7F, 0xFE }, bytes.Skip(11 + 8 * 3).Take(6));            // столбцы 8 и 9: поле, левый край углового узора
            // 64 columns × 3 bytes end at 11 + 192 = 203, where the band's line feed sits.
            Assert.Equal(0x0A, bytes[11 + 64 * 3]);                                                        // по 3 байта на столбец, затем LF
            Assert.Equal(new byte[] { 0x1B, 0x33, 64, 0x1B, 0x55, 0 }, bytes.Skip(bytes.Length - 6));     // интервал строк разметки, снова в обе стороны
        }

        [Fact]
        public void TspStatusBytesDecodePaperUserAndErrorFlags()
        {
            // The status is built straight from the six bytes, with no device involved.
            var status = new DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100.DeviceStatus(new byte[] { 0x10, 0x0F, 0x20, 0x03, 0x40, 0x01 });
            Assert.True(status.PaperStatus.TicketPresent);
            Assert.False(status.PaperStatus.PaperOut);
            Assert.True(status.UserStatus.CoverOpen && status.UserStatus.Spooling);
            Assert.True(status.RecoverableErrors.PaperJam);
            Assert.True(status.UnrecoverableErrors.CutterError);
            Assert.False(status.UnrecoverableErrors.HardwareError);
        }

        [Fact]
        public void EightStatusBytesSetTheirFlagsAndRefuseAMissingMarkerBit()
        {
            // Every byte of a valid status carries bit 7 (0x80), as all eight here do, and byte 0
            // has bit 3 clear.
            var status = new GraphicPrinter.GraphicPrinterStatus(new byte[] { 0xC1, 0x82, 0xA0, 0x80, 0x88, 0x90, 0x80, 0x80 });
            Assert.True(status.CoverIsOpen && status.escfdr);                                                   // байт 0: биты 6 и 0
            Assert.False(status.escfdo || status.escfdq);
            Assert.True(status.escfds);                                                                    // байт 1: бит 1
            Assert.True(status.escfdv);                                                                    // байт 2: бит 5
            Assert.True(status.escfed);                                                                    // байт 4: бит 3
            Assert.True(status.escfeh);                                                                    // байт 5: бит 4

            Assert.Throws<DeviceExchangeException>(() => new GraphicPrinter.GraphicPrinterStatus(new byte[] { 0x80, 0x00 }));                     // байт 1 без бита 7
            Assert.Throws<DeviceExchangeException>(() => new GraphicPrinter.GraphicPrinterStatus(new byte[] { 0x88 }));                            // байт 0: бит 3 должен быть снят
        }

        [Fact]
        public void WincorFramesStuffDleAndEtxAndCheckTheAnswersXor()
        {
            // Control bytes of the Wincor link, named for the frames below.
            const byte STX = 2, ETX = 3, EOT = 4, ENQ = 5, ACK = 6, DLE = 16, NAK = 21;
            var channel = new ScriptedWincorChannel();
            // Script for one Send: ACK to the ENQ, ACK to the frame, then the device's ENQ and an
            // answer frame with DLE ETX inside. The answer's check byte covers the bytes as they
            // arrive, escape included: 0x01 ^ 0x10 ^ 0x03 ^ 0x02 ^ 0x03 = 0x13; then EOT.
            foreach (var b in new byte[] { ACK, ACK, ENQ, STX, 0x01, DLE, ETX, 0x02, ETX, 0x13, EOT }) channel.Port.Replies.Enqueue(b);

            // ETX and DLE in the outgoing data each get a DLE prefix, and the answer's DLE ETX is
            // unescaped back to ETX.
            Assert.Equal(new byte[] { 0x01, ETX, 0x02 }, channel.Send(new byte[] { 0x85, ETX, DLE }));
            // 0x85 ^ 0x03 ^ 0x10 ^ 0x03 = 0x95; the two trailing ACKs answer the device's ENQ and
            // its frame.
            Assert.Equal(new byte[] { ENQ, STX, 0x85, DLE, ETX, DLE, DLE, ETX, 0x95, EOT, ACK, ACK }, channel.Port.Written);   // кадр: XOR данных и ETX

            channel.Port.Written.Clear();
            // 0x01 ^ 0x03 = 0x02, so 0x7F fails the check.
            foreach (var b in new byte[] { ACK, ACK, ENQ, STX, 0x01, ETX, 0x7F }) channel.Port.Replies.Enqueue(b);                // неверная сумма
            // A bad check byte makes Send return null and answer NAK instead of ACK.
            Assert.Null(channel.Send(new byte[] { 0x85 }));
            Assert.Equal(NAK, channel.Port.Written.Last());
            channel.Dispose();
        }

        [Fact]
        public void WincorStatusBlockSendsTheKeyCardAndPinpadStatesAndRefusesAMissingAnswer()
        {
            const byte STX = 2, ETX = 3, EOT = 4, ENQ = 5, ACK = 6;
            var channel = new ScriptedWincorChannel();
            // Each Refresh calls the three callbacks and sends their values: the key and card
            // states as 2 bytes each, the pinpad state as 1.
            var block = new WincorStatusBlock(channel, 7, 1, () => 0x12, () => 0x03, () => 0x01);
            // Script for one exchange only; the answer 0x00 has check byte 0x00 ^ ETX = 0x03.
            foreach (var b in new byte[] { ACK, ACK, ENQ, STX, 0x00, ETX, 0x03, EOT }) channel.Port.Replies.Enqueue(b);

            block.Refresh(0);
            // группа, номер, 0x85, клавиши и карта по 2 байта (младший первым; DLE перед 0x03), пинпад, ETX
            Assert.Equal(new byte[] { 0x01, 0x07, 0x85, 0x12, 0x00, 0x10, 0x03, 0x00, 0x01, ETX }, channel.Port.Written.Skip(2).Take(10));
            // With the queue empty, Refresh reports the unanswered exchange as IOException.
            Assert.Throws<IOException>(() => block.Refresh(0));   // устройство не ответило
        }

        [Fact]
        public void VfExpressFramesEscapeControlBytesAndCheckTheAnswersSum()
        {
            // The process id in the names keeps two runs of this test from sharing pty links.
            var id = Process.GetCurrentProcess().Id + "vf";
            string port = "/dev/ttyUSB8" + id, far = "/tmp/vf-side-" + id;
            // socat joins two pseudo-terminals: the driver opens the link at port, and the test
            // plays the device on far.
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={port} pty,raw,echo=0,link={far}") { UseShellExecute = false });
            try
            {
                // Waits up to 5 s for both links to appear.
                for (int i = 0; i < 50 && !(File.Exists(port) && File.Exists(far)); i++) Thread.Sleep(100);
                // A buffer size of 1 keeps FileStream from holding bytes back between the reads
                // and writes below.
                using (var device = new FileStream(far, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                using (var communication = new VfExpressCommunication(new SerialPortConfiguration { PortName = port, CommandTimeout = 2000 }))
                {
                    var buffer = new byte[64];
                    // Reads one request chunk from the device side, writes the scripted answer and
                    // returns what the driver sent.
                    Func<byte[], byte[]> exchange = answer =>
                    {
                        int read = device.Read(buffer, 0, buffer.Length);
                        device.Write(answer, 0, answer.Length);
                        device.Flush();
                        return buffer.Take(read).ToArray();
                    };
                    // Runs on a pool thread because SendCommand waits for the answer that exchange
                    // supplies below. The length byte counts from itself through ENQ, plus 32: 9 +
                    // 32 = 41 out, 8 + 32 = 40 back. The sum covers the same bytes, 41 + 48 + 49 +
                    // 65 + 16 + 74 + 9 + 66 + 5 = 373 = 0x0175, and is sent as nibbles 0, 1, 7, 5
                    // each plus '0'.
                    var sent = System.Threading.Tasks.Task.Run(() => communication.SendCommand(0x31, true, "A\n", "B"));
                    // SOH, длина + 32, знак журнала '0', код, "A" и DLE 0x4A вместо 0x0A, TAB, "B", ENQ, сумма 0x0175 по полубайту + '0', ETX
                    Assert.Equal(new byte[] { 1, 41, 48, 0x31, 65, 16, 74, 9, 66, 5, 48, 49, 55, 53, 3 },
                        exchange(new byte[] { 1, 40, 48, 0x31, 79, 75, 4, 77, 5, 48, 49, 55, 57, 3 }));              // ответ: '0' (успех), код, "OK", 4, маска "M", 5, сумма 0x0179
                    var response = sent.Result;
                    // Data is the bytes after the code up to the 4 separator, and Mask is the
                    // bytes from there to ENQ.
                    Assert.Equal(new byte[] { 79, 75 }, response.Data);
                    Assert.Equal(new byte[] { 77 }, response.Mask);

                    var refused = System.Threading.Tasks.Task.Run(() => communication.SendCommand(0x31, true));
                    // Length 36 - 32 = 4 bytes; their sum is 36 + 48 + 49 + 5 = 138 = 0x008A.
                    exchange(new byte[] { 1, 36, 48, 0x31, 5, 48, 48, 57, 58, 3 });                                          // сумма 0x009A вместо 0x008A
                    // The checksum failure surfaces as IOException, wrapped in AggregateException
                    // by Task.Result.
                    Assert.IsType<IOException>(Assert.Throws<AggregateException>(() => refused.Result).InnerException);
                }
            }
            finally
            {
                // Kills socat even when an assertion above throws.
                if (!socat.HasExited) socat.Kill();
            }
        }

        [Fact]
        public void Gp58ReadsItsHexStatusFieldsAndPrintsEscPos()
        {
            // номер, режим, настройки (плотность 3), код ошибки, байты реального времени: принтер, «не в сети», ошибки, бумага (конец: биты 5 и 6), дополнительный
            var port = new ScriptedGp58Port { StatusFields = new[] { "01", "00", "0300", "0000", "1212127216" }, RealtimeByte = 0x12 };
            var printer = new Gp58Printer.Print(port, "GP58");

            var status = printer.TRystatus();
            // One status query, sent as name and code; its five fields are parsed as hex.
            Assert.Equal(new[] { "GP58 112" }, port.Queries);
            Assert.Equal(1, status.Id);
            // In the settings field "0300", the first byte 0x03 is the density.
            Assert.Equal(3, (int)status.Settings.Density);
            // The paper byte of "1212127216" is 0x72, which has bits 5 and 6 set.
            Assert.True(status.State.Paper.Bit5 && status.State.Paper.Bit6);
            // The separate paper query reads RealtimeByte 0x12, whose bit 5 (0x20) is clear.
            Assert.False(printer.TRypaperstatus().Bit5);                                       // DLE EOT 4: бумага есть

            printer.TRyprint("Чек");
            printer.TRycut(Gp58Printer.CutType.PartialCutBy, 3);
            Assert.Equal(new byte[] { 16, 52, 0x97, 0xA5, 0xAA, 29, 0x56, 66, 3 }, port.Written);   // текст в cp866, GS V 66 3
            printer.TRyprintformat(isfonta: true);
            // Skip(9) leaves only the format command after the 9 bytes of text and cut.
            Assert.Equal(new byte[] { 27, 33, 0 }, port.Written.Skip(9));                          // ESC ! 0: шрифт A

            // StatusFields is the port's own array, so this edit changes the next answer.
            port.StatusFields[3] = "0102";
            var error = Assert.Throws<Gp58Printer.PrinterErrorException>(() => printer.TRystatus());
            // The error field "0102" splits into major 1 and minor 2.
            Assert.Equal(new byte[] { 1, 2 }, new[] { error.Error.Major, error.Error.Minor });
            port.StatusFields[3] = "0000";
            port.RealtimeByte = 0x13;                                                             // бит 0 байта бумаги: после запроса статуса байт читается ещё раз, и только раз
            Assert.Throws<NotSupportedException>(() => printer.TRypaperstatus());
            port.StatusFields[4] = "1312127216";                                                  // бит 0 байта принтера должен быть снят
            Assert.Throws<NotSupportedException>(() => printer.TRystatus());
        }

        [Fact]
        public void MobilePrinterPrintsEscPosAndReadsThePaperEndFromItsStatus()
        {
            using (var capture = new CapturedPrinter("escpos", "--no-paper"))
            {
                using (var printer = new MobilePrinter(new SerialDevice(capture.Connection)))
                {
                    printer.PrintText(PrinterFont.Bold, "Чек");
                    printer.FeedAndCutPaper(PaperCutMode.Partial);
                    Assert.True(printer.IsPaperOut);          // DLE EOT 4: датчики конца бумаги
                    Assert.False(printer.IsCoverOpen);        // DLE EOT 2
                    Assert.True(printer.HasError);
                }
                // Gives the stub time to store the bytes before they are read.
                Thread.Sleep(300);
                // ESC ! 30 (двойной размер), "Чек" в PC866, LF, ESC ! 0, GS V 66 0 (частичная отрезка после подачи), DLE EOT 4
                Assert.Equal(new byte[] { 0x1B, 0x21, 0x30, 0x97, 0xA5, 0xAA, 0x0A, 0x1B, 0x21, 0, 0x1D, 0x56, 66, 0, 0x10, 0x04, 4 }, capture.Bytes.Take(17));
            }
        }

        [Fact]
        public void OposTestPrintPrintsLinesAndCutsThroughThePosPrinter()
        {
            using (var device = new NetworkPrinter())
            {
                // POS_DEVICES maps the logical name in PosPrinterSettings to the stub's endpoint.
                Environment.SetEnvironmentVariable("POS_DEVICES", "ReceiptPrinter=127.0.0.1:" + device.Port);
                TestPrint(PrinterTypeEnum.OPos, new PosPrinterSettings { LogicName = "ReceiptPrinter", CommandTimeout = 1 });
                Thread.Sleep(300);

                var bytes = device.Bytes;
                Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));
                Assert.True(Contains(bytes, Date));
                Assert.True(Contains(bytes, System.Text.Encoding.ASCII.GetBytes(new string('*', 42) + "\n")));   // строка во всю ширину: 42 символа
                Assert.Equal(new byte[] { 0x1D, 0x56, 0x00 }, bytes.Skip(bytes.Length - 3));                       // полная отрезка
            }
        }

        [Fact]
        public void OposPrinterWithoutPaperRefusesToPrint()
        {
            using (var device = new NetworkPrinter("--no-paper"))
            {
                Environment.SetEnvironmentVariable("POS_DEVICES", "EmptyPrinter=127.0.0.1:" + device.Port);
                var error = Assert.Throws<PosControlException>(() => TestPrint(PrinterTypeEnum.OPos, new PosPrinterSettings { LogicName = "EmptyPrinter", CommandTimeout = 1 }));
                Assert.Equal(ErrorCode.Extended, error.ErrorCode);
                // The refused print sent no receipt body: the date never reached the device.
                Assert.False(Contains(device.Bytes, Date));
            }
        }

        [Fact]
        public void KioskTransactionSendsTabSeparatedCommandsAndReadsTheModulesAnswer()
        {
            // Three replies for three commands in order: a status line whose fields follow the
            // leading P, a plain P, and an F line carrying error E07.
            var device = new ScriptedKioskDevice("P\t0042\t1\t0\t0\t0\t3600\t25", "P", "F\tE07\tPaper jam");
            Environment.SetEnvironmentVariable("LIBUSB_DEVICES", "0483:5740=127.0.0.1:" + device.Port);
            var facade = new PrinterFacade(new KioskModule(0x5740));
            using (var transaction = new PrintTransaction(facade))
            {
                var status = transaction.GetStatus();
                // MachineCode, IsPaperOk, IsPaperOut and IsTPHeadUp are the first four fields
                // after P, and AmbientTemperature is the last; the fields between are not checked.
                Assert.Equal(new[] { "0042", "1", "0", "0", "25" }, new[] { status.MachineCode, status.IsPaperOk, status.IsPaperOut, status.IsTPHeadUp, status.AmbientTemperature });
                // OpenDrawer consumes the plain P reply.
                new Kiosk.PrintModule(facade, () => 3).OpenDrawer(1);
                // An F reply becomes a PrintModuleException whose message carries the error code.
                var failure = Assert.Throws<PrintModuleException>(() => transaction.PlaceCutmark(1));
                Assert.Contains("E07", failure.Message);
            }
            // Each command is its code as one ASCII character, a tab and its argument.
            Assert.Equal(new[] { "Z\t1", "j\t301", ",\t1" }, device.Requests.Select(r => System.Text.Encoding.ASCII.GetString(r)));   // 90, 106, 44
        }
    }
}
