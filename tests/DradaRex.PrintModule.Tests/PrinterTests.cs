/*
 * Tests printer drivers and the cashbox settings tab. Test prints go through
 * CashboxContainerFacade and travel over a socat pseudo-terminal pair, where a Python stub records
 * what arrives. Drivers can also be wired to in-memory fakes, RecordingPort for byte-level ESC/POS
 * ports and ScriptedShtrih for the Shtrih command channel, whose bytes and requests are compared
 * exactly. The settings tab is loaded and read back. CapturedPrinter owns the socat and stub
 * processes and must be disposed to kill them and delete the port link. Some tests sleep before
 * reading a capture so the stub has time to write it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Configuration.Printers;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Extensions;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Specific;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.TextFile.Drivers.Printers;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Принтер на последовательном порту: пара псевдотерминалов (socat), сторона модуля печати — /dev/ttyUSB8…,
    /// на другой стороне — заглушка stubs/printer-capture, которая хранит принятое и отвечает как устройство.
    /// </summary>
    internal sealed class CapturedPrinter : IDisposable
    {
        /// <summary>
        /// Shared across instances; each CapturedPrinter takes the next value.
        /// </summary>
        private static int _count;
        private readonly Process _socat, _capture;

        public CapturedPrinter(string protocol, params string[] options)
        {
            // The process id plus an interlocked counter names this instance's port, stub side and
            // output file. Interlocked keeps the counter consistent when instances are built on
            // several threads.
            var id = Process.GetCurrentProcess().Id + "" + Interlocked.Increment(ref _count);
            Port = "/dev/ttyUSB8" + id;
            var far = "/tmp/printer-side-" + id;
            Output = Path.Combine(TestFolder.Root, "capture-" + id);
            // A link left from an earlier run is removed before socat creates it again.
            File.Delete(Port);
            // socat joins two raw, non-echoing pseudo-terminals and exposes them as symlinks: Port
            // for the driver, far for the stub.
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={far}") { UseShellExecute = false });
            // Polls up to 50 × 100 ms = 5 s for both links to appear.
            for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists(far)); i++) Thread.Sleep(100);
            // Walks up from the test binary folder until it finds DradaRex.slnx, so the stub
            // script can be found from the repository root.
            var repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "DradaRex.slnx"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // The stub gets the protocol to speak, the far side to read and the file to write
            // captures to; extra options follow.
            _capture = Process.Start(new ProcessStartInfo("python3", $"{repo}/stubs/printer-capture/printer_capture.py {protocol} {far} {Output} {string.Join(" ", options)}") { UseShellExecute = false, RedirectStandardOutput = true });
            // The appearance of the output file is taken as the stub being ready, again within at
            // most 5 s.
            for (int i = 0; i < 50 && !File.Exists(Output); i++) Thread.Sleep(100);
        }

        public string Port { get; private set; }

        public string Output { get; private set; }

        /// <summary>
        /// Bytes and Frames read the file again on each access, so they show what was captured up
        /// to that moment.
        /// </summary>
        public byte[] Bytes => File.ReadAllBytes(Output);

        /// <summary>
        /// One line per captured frame, e.g. "26 1e00000001" for the shtrih stub.
        /// </summary>
        public string[] Frames => File.ReadAllLines(Output);

        public SerialPortConfiguration Connection => new SerialPortConfiguration { PortName = Port, Timeout = 6 };

        /// <summary>Устройство перестаёт отвечать; порт остаётся</summary>
        public void StopDevice()
        {
            // Killing only the stub leaves socat and the port open, so a driver can still open the
            // port but gets no reply.
            if (!_capture.HasExited) _capture.Kill();
        }

        public void Dispose()
        {
            // Stops the stub, then socat, then deletes the link so no stale port name remains.
            StopDevice();
            if (!_socat.HasExited) _socat.Kill();
            File.Delete(Port);
        }
    }

    /// <summary>Порт принтера ESC/POS, который хранит записанное и отдаёт заданные ответы</summary>
    internal sealed class RecordingPort : PrinterPortBase
    {
        /// <summary>
        /// Every byte handed to ruvdxi, in order, for exact comparison.
        /// </summary>
        public readonly List<byte> Written = new List<byte>();
        /// <summary>
        /// Read consumes these in order. Tests must enqueue at least the bytes a call will read,
        /// because Dequeue on an empty queue throws.
        /// </summary>
        public readonly Queue<byte> Replies = new Queue<byte>();

        public RecordingPort() : base(new SerialPortConfiguration()) { }

        /// <summary>
        /// Throws, so a test fails if the driver reaches this member.
        /// </summary>
        protected override System.IO.Ports.SerialPort ruvdxh() => throw new InvalidOperationException();

        /// <summary>
        /// Appends the data to Written instead of sending it anywhere.
        /// </summary>
        public override void ruvdxi(params byte[] data) => Written.AddRange(data);

        /// <summary>
        /// Returns the next count queued bytes.
        /// </summary>
        public override byte[] Read(int count) => Enumerable.Range(0, count).Select(_ => Replies.Dequeue()).ToArray();
    }

    /// <summary>Канал ФР ШТРИХ, который хранит запросы и отдаёт заданный ответ</summary>
    internal sealed class ScriptedShtrih : IShtrihConnector
    {
        /// <summary>
        /// Each request as the command byte followed by its data.
        /// </summary>
        public readonly List<byte[]> Requests = new List<byte[]>();
        /// <summary>
        /// The default reply echoes the command, then error byte 0, then 30. Tests swap this
        /// function to script an error code, no reply or a reply to another command.
        /// </summary>
        public Func<byte, byte[]> Reply = command => new byte[] { command, 0, 30 };

        /// <summary>
        /// Records the request before answering, so refused commands are in Requests too.
        /// </summary>
        public byte[] leeqni(byte command, byte[] data)
        {
            Requests.Add(new[] { command }.Concat(data).ToArray());
            return Reply(command);
        }

        public void Dispose() { }
    }

    [Collection("Print module data")]
    public class PrinterTests
    {
        /// <summary>
        /// Checks the data folder exists, then runs the facade's test print for the given type and
        /// settings with the ShtrihFrF model and the QR size.
        /// </summary>
        private static void TestPrint(PrinterTypeEnum type, IPrinterSettings settings, QRSizeEnum size = QRSizeEnum.Medium)
        {
            Assert.True(Directory.Exists(TestFolder.Root));
            CashboxContainerFacade.todson(new PrinterConfiguration { Type = type, Properties = settings }, EmulatorModelEnum.ShtrihFrF, size);
        }

        private static bool Contains(byte[] data, params byte[] part)
        {
            // Slides a window of part.Length over data; e.g. 5 bytes of data and a 2-byte part
            // give 4 offsets to compare.
            return Enumerable.Range(0, data.Length - part.Length + 1).Any(i => data.Skip(i).Take(part.Length).SequenceEqual(part));
        }

        [Fact]
        public void FileTestPrintWritesTheQrPageIntoTheDataFolder()
        {
            TestPrint(PrinterTypeEnum.File, new FilePrinterSettings { FileName = "qr-test.txt" });

            var lines = File.ReadAllLines(Path.Combine(TestFolder.Root, "qr-test.txt"));
            // Every line of the page must be exactly 36 characters wide.
            Assert.All(lines, line => Assert.Equal(36, line.Length));
            Assert.Contains(lines, line => line.StartsWith(DateTime.Now.ToString("dd.MM.yy")));
            Assert.Contains(lines, line => line.StartsWith("QR: "));
            Assert.StartsWith("****", lines.Last());
        }

        [Fact]
        public void SerialEscPosTestPrintSendsTextQrAndCutToThePort()
        {
            using (var printer = new CapturedPrinter("escpos"))
            {
                TestPrint(PrinterTypeEnum.SerialEscPosPrinter, new SerialEscPosPrinterSettings { Connection = printer.Connection, Model = new EpsonTMModelDescription() });
                // Gives the stub time to write what it received before the capture is read.
                Thread.Sleep(300);

                var bytes = printer.Bytes;
                Assert.Equal(new byte[] { 0x1B, 0x40 }, bytes.Take(2));                                  // ESC @
                Assert.True(Contains(bytes, 0x1B, 0x74, 17));                                             // ESC t 17: кодовая таблица модели
                Assert.True(Contains(bytes, System.Text.Encoding.ASCII.GetBytes(DateTime.Now.ToString("dd.MM.yy"))));
                Assert.True(Contains(bytes, 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x51, 0x30));            // GS ( k: печать QR
                Assert.Equal(new byte[] { 0x1D, 0x56, 0x01 }, bytes.Skip(bytes.Length - 3));              // GS V 1: отрезка
            }
        }

        [Fact]
        public void ShtrihTestPrintSendsPrintLinesAndCutFrames()
        {
            using (var printer = new CapturedPrinter("shtrih"))
            {
                TestPrint(PrinterTypeEnum.Shtrih, new ShtrihPrinterSettings { Connection = printer.Connection, Password = 30 });

                // The first frame and the last two are pinned to position; the date line and the
                // asterisk line only need to appear somewhere.
                var frames = printer.Frames;
                Assert.Equal("26 1e00000001", frames[0]);                                                 // параметры шрифта 1
                Assert.Contains(frames, f => f.StartsWith("17 1e00000002") && f.Contains("| " + DateTime.Now.ToString("dd.MM.yy")));
                Assert.Contains(frames, f => f.StartsWith("17 1e00000002") && f.EndsWith("| " + new string('*', 32)));
                Assert.Equal("1f 1e00000001010015", frames[frames.Length - 2]);                           // таблица 1, ряд 1, поле 21
                Assert.Equal("25 1e00000000", frames.Last());                                             // полная отрезка
            }
        }

        [Fact]
        public void CashDrawerOpensWithThePulseOfTheCashboxParameters()
        {
            using (var escPos = new CapturedPrinter("escpos"))
            using (var shtrih = new CapturedPrinter("shtrih"))
            {
                // The drawer is opened once through DeviceDriverFactory on the ESC/POS port and
                // once through CashboxDeviceManager on the Shtrih port, and each is torn down
                // before the captures are read.
                var factory = new DeviceDriverFactory();
                factory.Initialize(EmulatorModelEnum.ShtrihFrF, new DeviceDriversConfiguration { Printer = PrinterTypeEnum.SerialEscPosPrinter, PrinterSettings = new SerialEscPosPrinterSettings { Connection = escPos.Connection, Model = new EpsonTMModelDescription() } }, new ServiceContext());
                factory.CashDrawer.wftrst(1);
                factory.Dispose();

                var devices = new CashboxDeviceManager();
                devices.lrakxs(EmulatorModelEnum.ShtrihFrF, new DeviceDriversConfiguration { Printer = PrinterTypeEnum.Shtrih, PrinterSettings = new ShtrihPrinterSettings { Connection = shtrih.Connection, Password = 30 } }, null);
                devices.Devices.CashDrawer.wftrst(1);
                devices.lrakxs();

                // Waits for both stubs to write their captures.
                Thread.Sleep(300);
                // Only the last five bytes are checked, because the drawer command is the final
                // write to the ESC/POS port.
                Assert.Equal(new byte[] { 0x1B, 0x70, 1, 25, 250 }, escPos.Bytes.Skip(escPos.Bytes.Length - 5));
                Assert.Equal("28 1e00000001", shtrih.Frames.Last());
            }
        }

        [Fact]
        public void CashboxTabWithAFilePrinterOpensOnTheFirstOfferedType()
        {
            using (var tab = new fcrqwx())
            {
                tab.LoadSettings("http://127.0.0.1:5999/", new DradaRex.PrintModule.Core.Configuration.CashboxSettings
                {
                    Fiscalization = new FiscalizationSettings { Login = "cashier", Password = "secret" },
                    Emulator = new EmulatorConfiguration { Model = EmulatorModelEnum.ShtrihFrF, BaudRate = BaudRates.Speed115200 },
                    Devices = new DevicesConfiguration { Printer = new PrinterConfiguration { Type = PrinterTypeEnum.File, Properties = new FilePrinterSettings { FileName = "qr.txt" } } }
                });

                // Passing true to Controls.Find searches nested controls as well.
                var type = (System.Windows.Forms.ComboBox)tab.Controls.Find("cbPrinterType", true).Single();
                Assert.Equal(PrinterTypeEnum.Shtrih, ((CashboxTabComboItem<PrinterTypeEnum>)type.SelectedItem).ItemValue);   // File не предлагается (ExcludedPrinterTypes)
                // The type combo lands on Shtrih, yet the property grid still holds the
                // FilePrinterSettings that were loaded.
                Assert.IsType<FilePrinterSettings>(((System.Windows.Forms.PropertyGrid)tab.Controls.Find("pgPrinter", true).Single()).SelectedObject);
            }
        }

        [Fact]
        public void CashboxTabOpensAndSavesAnEmulatorPrinterAndAnOposOne()
        {
            // A new tab is created and disposed for each printer configuration.
            foreach (var printer in new[] { new PrinterConfiguration { Type = PrinterTypeEnum.Emulator }, new PrinterConfiguration { Type = PrinterTypeEnum.OPos, Properties = new PosPrinterSettings { LogicName = "ReceiptPrinter" } } })
            using (var tab = new fcrqwx())
            {
                tab.LoadSettings("http://127.0.0.1:5999/", new DradaRex.PrintModule.Core.Configuration.CashboxSettings
                {
                    Fiscalization = new FiscalizationSettings { Login = "cashier", Password = "secret" },
                    Emulator = new EmulatorConfiguration { Model = EmulatorModelEnum.ShtrihFrF, BaudRate = BaudRates.Speed115200 },
                    Devices = new DevicesConfiguration { Printer = printer }
                });

                var saved = tab.GetCashboxSettings().Devices.Printer;   // Emulator не предлагается и настроек не имеет, OPOS — предлагается
                Assert.Equal(printer.Type, saved.Type);
                // The saved settings must be the very object that was loaded; in the Emulator case
                // both are null.
                Assert.Same(printer.Properties, saved.Properties);
            }
        }

        [Fact]
        public void TestPrintReportsAMissingPortAndASilentPrinter()
        {
            // A port that does not exist must surface as an exception whose message names the
            // port.
            var missing = Assert.ThrowsAny<Exception>(() => TestPrint(PrinterTypeEnum.SerialEscPosPrinter, new SerialEscPosPrinterSettings { Connection = new SerialPortConfiguration { PortName = "/dev/ttyUSB8nothing" }, Model = new EpsonTMModelDescription() }));
            Assert.Contains("/dev/ttyUSB8nothing", missing.Message);
            // ФР ШТРИХ на порту, которого нет: и вторая попытка связи — отказ открытия, а не закрытие порта, открытого не до конца
            var shtrihPort = new ShtrihBaseProtocol(new SerialPortConfiguration { PortName = "/dev/ttyUSB8nothing" });
            var first = Assert.ThrowsAny<Exception>(() => shtrihPort.ExectuteCommand(0x10));
            Assert.Equal(first.Message, Assert.ThrowsAny<Exception>(() => shtrihPort.ExectuteCommand(0x10)).Message);

            using (var silent = new CapturedPrinter("shtrih"))
            {
                // The port stays open through socat but nothing answers. This must end in
                // ShtrihReplyException with code 255, the same code ScriptedShtrih's missing reply
                // gives.
                silent.StopDevice();
                Assert.Equal(255, Assert.Throws<ShtrihReplyException>(() => TestPrint(PrinterTypeEnum.Shtrih, new ShtrihPrinterSettings { Connection = silent.Connection, Password = 30 })).ReplyErrorCode);
            }
        }

        [Fact]
        public void EscPosPrinterWritesTextQrAndCutCommands()
        {
            var port = new RecordingPort();
            var printer = new EscPosThermalPrinter(port, new EpsonTMModelDescription());
            // Building the printer already writes to the port, so Written is cleared to compare
            // only the call under test.
            port.Written.Clear();

            printer.PrintLine(PrinterFont.Regular, "Чек");
            Assert.Equal(new byte[] { 0x1D, 0x21, 0x00, 0x97, 0xA5, 0xAA, 0x0A }, port.Written);  // GS ! 0, «Чек» в cp866, LF

            port.Written.Clear();
            printer.PrintQrCode("abc", QRSizeEnum.Small);
            Assert.Equal(new byte[] { 0x1B, 0x61, 1, 0x1D, 0x28, 0x6B, 4, 0, 0x31, 0x41, 0x32, 0, 0x1D, 0x28, 0x6B, 3, 0, 0x31, 0x43, 2, 0x1D, 0x28, 0x6B, 3, 0, 0x31, 0x45, 0x31,
                0x1D, 0x28, 0x6B, 6, 0, 0x31, 0x50, 0x30, (byte)'a', (byte)'b', (byte)'c', 0x1D, 0x28, 0x6B, 3, 0, 0x31, 0x51, 0x30, 0x1B, 0x61, 0 }, port.Written);

            port.Written.Clear();
            printer.FeedAndCut(CutMode.Full);
            Assert.Equal(new byte[] { 0x1B, 0x32, 0x1B, 0x64, 5, 0x1B, 0x21, 0, 0x1D, 0x56, 1 }, port.Written);   // подача до ножа, GS V 1
            // The Regular font gives 42 characters per line for this model.
            Assert.Equal(42, printer.GetFontMetrics(PrinterFont.Regular).CharsPerLine);
        }

        [Fact]
        public void EscPosStatusIsDecodedFromTheRealTimeStatusBytes()
        {
            var port = new RecordingPort();
            // Each ReadStatus sends four queries and reads one byte per query, so the first four
            // replies serve the first read and the last four serve the second.
            foreach (var reply in new byte[] { 0x12, 0x12, 0x12, 0x12, 0x1A, 0x16, 0x16, 0x7E }) port.Replies.Enqueue(reply);

            var ready = new PrinterStatusReader(port).ReadStatus();
            Assert.True(ready.IsReady);
            // Checked before the second read appends its own four queries.
            Assert.Equal(new byte[] { 0x10, 4, 1, 0x10, 4, 3, 0x10, 4, 2, 0x10, 4, 4 }, port.Written);   // DLE EOT 1, 3, 2, 4

            var failed = new PrinterStatusReader(port).ReadStatus();                                    // офлайн, ошибка механизма, крышка открыта, бумаги нет
            Assert.False(failed.IsOnline);
            Assert.True(failed.HasMechanicalError);
            Assert.False(failed.HasUnrecoverableError);
            Assert.True(failed.IsCoverOpen);
            Assert.True(failed.IsPaperOut && failed.IsPaperNearEnd);
            Assert.False(failed.IsReady);
        }

        [Fact]
        public void ShtrihFPrinterSetsUpWritesCp1251AndReadsThePaperState()
        {
            var port = new RecordingPort();
            var printer = new FSPrinterCommonBase(new ShtrihFPrinterConnector(port));
            // The constructor writes this setup sequence, which is why Written is not cleared
            // before this check.
            Assert.Equal(new byte[] { 0x1B, 0x40, 0x1D, 0x57, 0xFF, 0xFF, 0x1D, 0x50, 0, 0, 0x1B, 0x20, 0, 0x1D, 0x4C, 0, 0, 0x1B, 0x61, 48, 0x1B, 0x32, 0x1B, 0x74, 46 }, port.Written);

            port.Written.Clear();
            printer.PrintText(PrinterFont.Bold, "Чек");
            printer.FeedAndCut(CutMode.Full);
            Assert.Equal(new byte[] { 0x1B, 0x21, 0x20, 0xD7, 0xE5, 0xEA, 0x0A, 0x1B, 0x21, 0, 0x1B, 0x4A, 157, 0x1D, 0x56, 0 }, port.Written);   // «Чек» в cp1251, подача, GS V 0

            port.Written.Clear();
            // One reply byte is queued for the single status query that IsPaperOut sends.
            port.Replies.Enqueue(0x72);                                                                 // DLE EOT 4: бумага кончилась
            Assert.True(printer.IsPaperOut);
            Assert.Equal(new byte[] { 0x10, 4, 4 }, port.Written);
        }

        [Fact]
        public void KazakhCodePageMapsItsTableAndIsFoundByPrinterEncodingsOnceAdded()
        {
            var kz = new Encoding_470();
            Assert.Equal(new byte[] { 0xA3, 0xC0, 0x88, 0x3F }, kz.GetBytes("ӘА€中"));       // символа нет в таблице — '?'
            Assert.Equal("Ә?ж", kz.GetString(new byte[] { 0xA3, 0x98, 0xE6 }));              // байт 0x98 без символа

            // Registers kz through a static member; PrinterEncodings.Instance then returns that
            // same object for 1048.
            DradaRex.PrintModule.Devices.Drivers.Printers.Encoding.getSmallEncodingInstance.appendEncoding(kz);
            Assert.Same(kz, PrinterEncodings.Instance.GetEncoding(1048));
            // A built-in code page still resolves after the addition.
            Assert.Equal(866, PrinterEncodings.Instance.GetEncoding(866).CodePage);
        }

        [Fact]
        public void ShtrihPrinterFramesLinesWithPasswordAndRaisesDeviceErrors()
        {
            var channel = new ScriptedShtrih();
            // ShtrihCommands gets 30, which follows the command byte in every request as four
            // bytes.
            var printer = new ShtrihReceiptPrinter(new ShtrihCommands(channel, 30));

            printer.xnpusd(PrinterFont.Regular, "Итог");
            var request = channel.Requests.Single();
            Assert.Equal(new byte[] { 0x17, 30, 0, 0, 0, 2 }, request.Take(6));
            Assert.Equal(System.Text.Encoding.GetEncoding(1251).GetBytes("Итог"), request.Skip(6).Take(4));
            // 46 = the command byte, four bytes of 30, the byte 2 and a 40-byte text field, so the
            // four text bytes of "Итог" are filled out to 40.
            Assert.Equal(46, request.Length);                                                           // 40 байт строки

            channel.Reply = command => new byte[] { command, 0x6B };                                     // нет бумаги
            // An error code in the reply is raised as ShtrihReplyException carrying that code.
            Assert.Equal(0x6B, Assert.Throws<ShtrihReplyException>(() => printer.xnpusd(PrinterFont.Bold, "x")).ReplyErrorCode);
            channel.Reply = command => null;                                                             // ФР не ответил
            Assert.Equal(255, Assert.Throws<ShtrihReplyException>(() => printer.xnpuse(1)).ReplyErrorCode);
            channel.Reply = command => new byte[] { 0x11, 0, 30 };                                       // ответ на другую команду
            Assert.Equal(255, Assert.Throws<ShtrihReplyException>(() => printer.xnpuse(1)).ReplyErrorCode);
            channel.Reply = command => new byte[] { command, 0x37 };                                     // шрифт не поддерживается: шрифты по умолчанию
            Assert.Equal(32, printer.xnpusc(PrinterFont.Regular).CharsPerLine);
        }

        [Fact]
        public void ShtrihStatusFlagsSurviveTheOtherFieldsOfTheShortState()
        {
            Func<ushort, ShtrihReceiptPrinter> printerWithFlags = flags =>
            {
                var channel = new ScriptedShtrih();
                // The reply is command 0x10, error 0 and 30, then the two flag bytes in
                // BitConverter's machine byte order, then non-zero bytes in the later fields that
                // must not disturb the flags.
                channel.Reply = command => new byte[] { 0x10, 0, 30 }.Concat(BitConverter.GetBytes(flags)).Concat(new byte[] { 4, 0, 0, 0, 0, 0, 0, 0, 1, 2, 3 }).ToArray();
                return new ShtrihReceiptPrinter(new ShtrihCommands(channel, 30));
            };

            var coverOpen = printerWithFlags(0x0002 | 0x0080 | 0x0200 | 0x0400);                         // рулон, датчик чека, рычаг опущен, крышка открыта
            Assert.True(coverOpen.xwwyas);
            Assert.True(coverOpen.xwwyay);
            Assert.False(coverOpen.xwwyaw);
            Assert.False(coverOpen.xwwyar);
            Assert.True(coverOpen.xwwyap);

            var noPaper = printerWithFlags(0x0200 | 0x0800);                                              // датчик не видит чек, ящик открыт
            Assert.True(noPaper.xwwyaw);
            Assert.True(noPaper.xwwyaz);
            Assert.True(noPaper.xwwyba);
            Assert.True(noPaper.xwwyar);
            Assert.False(noPaper.xwwyap);
        }
    }
}
