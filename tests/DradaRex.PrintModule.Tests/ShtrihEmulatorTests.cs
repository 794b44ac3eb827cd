/*
 * Starts a cashbox the way the tray menu does, against a cloud stub process and a socat
 * pseudo-terminal pair, and talks to its Shtrih emulator the way a POS program would.
 * CashboxFixture owns the socat and cloud processes, the POS side of the port and the
 * CashboxApplicationContext. Its Send turns a hex command into a frame, does the ENQ/NAK
 * handshake, checks the reply LRC and acknowledges the reply. NoPasswordCashboxFixture starts a
 * second cashbox whose cloud stub is seeded with a cashier that has an empty password. The test
 * classes share one xUnit collection, so they run one class at a time while they reuse the
 * process-wide port paths, the settings and the data folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Window;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Касса, запущенная как из меню в трее (служба касс → DradaRexContainer.Start): облако — заглушка stubs/cloud на 127.0.0.1,
    /// COM-порт — пара псевдотерминалов (socat): сторона эмулятора /dev/ttyUSB9<pid>, сторона POS-программы — файл во /tmp.
    /// </summary>
    public class CashboxFixture : IDisposable
    {
        public const string Cashbox = "SWK00001";
        /// <summary>
        /// Both port paths depend only on the process id, so every fixture in one test run reuses
        /// them, and the constructor deletes stale links before socat creates them again.
        /// </summary>
        public static readonly string DevicePort = "/dev/ttyUSB9" + Process.GetCurrentProcess().Id;
        public readonly string PosSide = "/tmp/pos-side-" + Process.GetCurrentProcess().Id;
        /// <summary>
        /// Frame control bytes: the POS sends ENQ, and Send expects NAK when the emulator is free
        /// or ACK when it still holds an answer that was never confirmed; STX starts a frame.
        /// </summary>
        private const byte Stx = 0x02, Enq = 0x05, Ack = 0x06, Nak = 0x15;
        /// <summary>
        /// Child processes started by the constructor; Dispose kills them if they are still
        /// running.
        /// </summary>
        private readonly Process _socat, _cloud;

        /// <summary>
        /// Default fixture: no interceptor, cashbox SWK00001, no extra stub arguments and the
        /// password secret.
        /// </summary>
        public CashboxFixture()
            : this(InterceptorType.None)
        {
        }

        /// <summary>Касса с перехватчиком POS-программы; cloudArgs — параметры заглушки облака, password — пароль кассира в настройках</summary>
        internal CashboxFixture(InterceptorType interceptor, string number = Cashbox, string cloudArgs = "", string password = "secret")
        {
            Number = number;
            File.Delete(DevicePort);
            File.Delete(PosSide);
            // socat links two raw pseudo-terminals with echo off: the emulator opens DevicePort,
            // the test opens PosSide, and bytes written on one side are read on the other.
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={DevicePort} pty,raw,echo=0,link={PosSide}") { UseShellExecute = false });

            // The stub is bound to a free loopback port, and the same address goes into Hosts
            // below, so the cashbox talks to this stub.
            var port = FreePort();
            CloudUrl = $"http://127.0.0.1:{port}";
            // Walks up from the test binaries to the folder that holds DradaRex.slnx, which is
            // where the stub's build output is found.
            var repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "DradaRex.slnx"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // The first subfolder under the stub's Debug output is taken as the folder it runs
            // from.
            var cloudDir = Directory.GetDirectories(Path.Combine(repo, "stubs/cloud/bin/Debug")).First();
            // cloudArgs is appended right after the port, so callers start it with a space, as
            // NoPasswordCashboxFixture does with its seed option.
            _cloud = Process.Start(new ProcessStartInfo("dotnet", $"DradaRex.CloudStandIn.dll --urls http://127.0.0.1:{port}{cloudArgs}") { WorkingDirectory = cloudDir, UseShellExecute = false, RedirectStandardOutput = true });

            // Waits up to 600 × 100 ms = 60 s for both pty links and a listening stub; if they
            // never appear, the loop ends without an error and the steps below run anyway.
            for (int i = 0; i < 600 && !(File.Exists(DevicePort) && File.Exists(PosSide) && Listening(port)); i++) Thread.Sleep(100);
            // POS side of the port used by Send; it stays open until Dispose.
            Pos = new SerialPortOnUnix(PosSide);
            Pos.Open();

            Directory.CreateDirectory(Path.Combine(TestFolder.Root, DataDirectories.ProductVersionFolder));
            // The cashbox is mapped to the Shtrih-M-FR emulator on DevicePort at 115200 with a 100
            // ms timeout, to a file printer and to payment types 2 to 4; TablesTests reads that
            // speed and timeout back through command 15.
            SettingsManagerAccessor.CurrentManager.SaveApplicationSettings(new ApplicationSettings {
                Hosts = new[] { $"http://127.0.0.1:{port}" },
                // медленная машина: первые ответы только что запущенной заглушки облака идут дольше 5 секунд по умолчанию
                NetworkTimeout = 30000,
                Cashboxes = new Dictionary<string, Core.Configuration.CashboxSettings> {
                    [number] = new Core.Configuration.CashboxSettings {
                        Interceptor = interceptor,
                        Emulator = new EmulatorConfiguration { Model = EmulatorModelEnum.ShtrihMFr, PortName = DevicePort, BaudRate = BaudRates.Speed115200, Timeout = 100 },
                        Devices = new DevicesConfiguration { Printer = new PrinterConfiguration { Type = PrinterTypeEnum.File, Properties = new DradaRex.PrintModule.Core.Configuration.Printers.FilePrinterSettings() } },
                        Fiscalization = new FiscalizationSettings {
                            Login = "cashier", Password = password,
                            PaymentsMapping = new PaymentsMapping {
                                PaymentType2 = new PaymentMapping { Type = PaymentTypeEnum.Card },
                                PaymentType3 = new PaymentMapping { Type = PaymentTypeEnum.Cash },
                                PaymentType4 = new PaymentMapping { Type = PaymentTypeEnum.Cash }
                            }
                        }
                    }
                }
            });
            // Starts the cashbox the way the tray menu's service does; a false result fails the
            // fixture, so every test class begins with a running cashbox.
            Service = new CashboxApplicationContext(null);
            Assert.True(Service.TryStartCashbox(number));
        }

        /// <summary>Номер кассы в облаке</summary>
        internal string Number { get; private set; }

        /// <summary>Останавливает заглушку облака: облака нет</summary>
        internal void StopCloud()
        {
            // WaitForExit returns only after the stub process has ended, so the test goes on
            // without a cloud.
            _cloud.Kill();
            _cloud.WaitForExit();
        }

        /// <summary>
        /// Test side of the pseudo-terminal pair; tests also write ENQ to it directly while the
        /// cashbox is stopped.
        /// </summary>
        internal SerialPortOnUnix Pos { get; private set; }

        /// <summary>Адрес заглушки облака</summary>
        internal string CloudUrl { get; private set; }

        /// <summary>Посылает кадр как POS-программа (ENQ, STX LEN DATA LRC) и возвращает данные кадра ответа</summary>
        internal byte[] Send(string hex, bool badLrc = false)
        {
            // Each space-separated pair is one byte: the command code, the four password bytes,
            // then the parameters.
            var data = hex.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
            var pos = Pos;
            pos.Write(Enq);
            // ACK на ENQ: ФР не дождался подтверждения прошлого ответа (медленная машина) и держит его — забрать, как POS-программа
            byte ready;
            // Up to three held answers are drained; each one is read as a full frame and
            // acknowledged, then a new ENQ is sent. A fourth ACK ends the loop, and the NAK assert
            // below fails.
            for (int i = 0; (ready = pos.ReadByte(3000)) == Ack && i < 3; i++)
            {
                ReadAnswer(pos);
                pos.Write(Enq);
            }
            Assert.Equal(Nak, ready);
            // The LRC is the XOR of the length byte and every data byte: for 13 1E 00 00 00 it is
            // 05 ^ 13 ^ 1E = 08, so the frame is 02 05 13 1E 00 00 00 08.
            byte lrc = (byte)data.Aggregate(data.Length, (x, b) => x ^ b);
            // With badLrc the checksum is inverted (08 becomes F7), and the emulator answers such
            // a frame with NAK in WrongPassword_UnknownCommand_BadLrc_AreRefused.
            pos.Write(new[] { Stx, (byte)data.Length }.Concat(data).Concat(new[] { (byte)(badLrc ? ~lrc : lrc) }).ToArray());
            var answer = pos.ReadByte(3000);
            // Any byte other than ACK, such as NAK for a bad checksum, comes back as a one-byte
            // array, so tests compare it with new[] { Nak }.
            if (answer != Ack) return new[] { answer };
            return ReadAnswer(pos);
        }

        /// <summary>Кадр ответа (STX LEN DATA LRC), подтверждённый ACK</summary>
        private static byte[] ReadAnswer(SerialPortOnUnix pos)
        {
            // ответ ждёт запроса к облаку (NetworkTimeout)
            Assert.Equal(Stx, pos.ReadByte(30000));
            // The length byte sizes the buffer, and each byte that follows gets its own 3 s wait.
            var reply = new byte[pos.ReadByte(3000)];
            for (int i = 0; i < reply.Length; i++) reply[i] = pos.ReadByte(3000);
            // The reply's LRC follows the same XOR rule as the request, and only a frame whose LRC
            // matches is acknowledged.
            Assert.Equal((byte)reply.Aggregate(reply.Length, (x, b) => x ^ b), pos.ReadByte(3000));
            // Without this ACK the emulator keeps the answer and replies ACK to the next ENQ,
            // which the loop in Send then drains.
            pos.Write(Ack);
            return reply;
        }

        /// <summary>
        /// The running cashbox service; tests stop and restart SWK00001 through it.
        /// </summary>
        internal CashboxApplicationContext Service { get; private set; }

        /// <summary>База кассы (файл SQLite в каталоге данных)</summary>
        internal CashboxRepository Database()
        {
            // Each call makes a new repository for Number.
            return new CashboxRepository(Number);
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free loopback port; the listener is stopped at once
        /// so the cloud stub can bind that same port.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A TCP connect that succeeds means the stub accepts connections; a refused connect raises
        /// SocketException and counts as not listening yet.
        /// </summary>
        private static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// Stops the cashbox service before the POS port is closed, then kills the helper processes
        /// that are still running and removes the device link.
        /// </summary>
        public void Dispose()
        {
            Service.Exit();
            Pos.Close();
            if (!_socat.HasExited) _socat.Kill();
            if (!_cloud.HasExited) _cloud.Kill();
            File.Delete(DevicePort);
        }
    }

    /// <summary>Касса SWK00004, в настройках которой пароль кассира пуст (облако принимает вход без пароля)</summary>
    public sealed class NoPasswordCashboxFixture : CashboxFixture
    {
        /// <summary>
        /// Seeds the stub with cashbox SWK00004 and a cashier whose password is empty, and also
        /// saves an empty password in the settings; the leading space keeps --seed apart from the
        /// port in the stub's arguments.
        /// </summary>
        public NoPasswordCashboxFixture()
            : base(InterceptorType.None, "SWK00004", " --seed " + Seed(), "")
        {
        }

        /// <summary>
        /// Writes the seed file into the test data root and returns its path; each fixture instance
        /// writes the file again.
        /// </summary>
        private static string Seed()
        {
            var seed = Path.Combine(TestFolder.Root, "no-password-seed.json");
            File.WriteAllText(seed, @"{ ""Users"": [ { ""Login"": ""cashier"", ""Password"": """", ""Code"": 1 } ],
              ""Cashboxes"": [ { ""UniqueNumber"": ""SWK00004"", ""RegistrationNumber"": ""600400000004"", ""IdentityNumber"": 1004, ""OfflineSupportMode"": 1, ""ShiftNumber"": 1 } ] }");
            return seed;
        }
    }

    /// <summary>Пустой пароль кассира в настройках не мешает запуску кассы (фикстура запускает её и ждёт успеха)</summary>
    [Collection("Print module data")]
    public class NoPasswordCashboxTests : IClassFixture<NoPasswordCashboxFixture>
    {
        private readonly NoPasswordCashboxFixture _cashbox;

        public NoPasswordCashboxTests(NoPasswordCashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        [Fact]
        public void ACashboxWithAnEmptyPassword_Starts_AndAnswers()
        {
            // Any successful reply shows the cashbox started with the empty password, since the
            // base constructor already asserts that TryStartCashbox succeeded.
            Assert.Equal(new byte[] { 0x13, 0x00, 0x1E }, _cashbox.Send("13 1E 00 00 00"));
        }
    }

    /// <summary>
    /// The cashbox, table, report and window test classes all join this collection; with
    /// parallelization off, its tests never run alongside other collections, and its classes run
    /// one after another.
    /// </summary>
    [CollectionDefinition("Print module data", DisableParallelization = true)]
    public class PrintModuleDataCollection
    {
    }

    [Collection("Print module data")]
    public class ShtrihEmulatorTests : IClassFixture<CashboxFixture>
    {
        private const byte Enq = 0x05, Nak = 0x15;
        private readonly CashboxFixture _cashbox;

        public ShtrihEmulatorTests(CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        private byte[] Send(string hex, bool badLrc = false)
        {
            return _cashbox.Send(hex, badLrc);
        }

        [Fact]
        public void Beep_ShortAndLongStatus_AnswerWithOperatorNumber_AndTheCloudShift()
        {
            // Command 13 answers code 0 followed by the operator byte 1E.
            Assert.Equal(new byte[] { 0x13, 0x00, 0x1E }, Send("13 1E 00 00 00"));
            Assert.Equal(new byte[] { 0x10, 0, 0x1E, 0xD3, 0, 4, 0, 0, 0x9F, 0xDB, 0, 0, 0, 0, 0, 0 }, Send("10 1E 00 00 00"));
            var status = Send("11 1E 00 00 00");
            // The long status is 48 bytes; its bytes 13 to 16 repeat bytes 3 to 6 of the short
            // status (D3 00 04 00).
            Assert.Equal(48, status.Length);
            Assert.Equal(new byte[] { 0x11, 0, 0x1E }, status.Take(3).ToArray());
            Assert.Equal(new byte[] { 0xD3, 0, 4, 0 }, status.Skip(13).Take(4).ToArray());
            // номер смены — из сведений облака, полученных при запуске кассы (seed.json: смена 10)
            Assert.Equal(10, BitConverter.ToUInt16(status, 36));
        }

        [Fact]
        public void DecimalPoint_IsShownByTheStatusFlag()
        {
            // 0x20: 0 — целые цены (флаг «2 знака» 0x10 снят), 1 — цены с копейками
            Assert.Equal(new byte[] { 0x20, 0 }, Send("20 1E 00 00 00 00"));
            // Byte 3 of the short status is read after each setting: C3 and D3 differ only in
            // 0x10. The test ends on 1, which leaves D3, the value the beep test expects.
            Assert.Equal(0xC3, Send("10 1E 00 00 00")[3]);
            Assert.Equal(new byte[] { 0x20, 0 }, Send("20 1E 00 00 00 01"));
            Assert.Equal(0xD3, Send("10 1E 00 00 00")[3]);
        }

        [Fact]
        public void WrongPassword_UnknownCommand_BadLrc_AreRefused()
        {
            // The password 63 00 00 00 gets 4F, the unknown command FA gets 37, and a frame with a
            // wrong LRC gets only a bare NAK.
            Assert.Equal(new byte[] { 0x13, 0x4F }, Send("13 63 00 00 00"));
            Assert.Equal(new byte[] { 0xFA, 0x37 }, Send("FA 1E 00 00 00"));
            Assert.Equal(new[] { Nak }, Send("13 1E 00 00 00", badLrc: true));
        }

        [Fact]
        public void Registers_AnswerStateValues()
        {
            // Money register F1 answers six zero bytes, and operating register 94 answers two zero
            // bytes.
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0, 0, 0, 0, 0, 0 }, Send("1A 1E 00 00 00 F1"));
            Assert.Equal(new byte[] { 0x1B, 0, 0x1E, 0, 0 }, Send("1B 1E 00 00 00 94"));
            // Command 62 answers 29 bytes in all: 3 + 8 + 6 × 3.
            Assert.Equal(3 + 8 + 6 * 3, Send("62 1E 00 00 00 00").Length);
        }

        [Fact]
        public void DateProgramming_IsConfirmed()
        {
            // The same three bytes go to 22 and then to 23, and both are answered with code 0; 21
            // with three bytes is answered with code 0 as well.
            Assert.Equal(new byte[] { 0x22, 0 }, Send("22 1E 00 00 00 01 02 19"));
            Assert.Equal(new byte[] { 0x23, 0 }, Send("23 1E 00 00 00 01 02 19"));
            Assert.Equal(new byte[] { 0x21, 0 }, Send("21 1E 00 00 00 0C 1E 00"));
        }

        [Fact]
        public void Stop_ClosesThePort_AndStartOpensItAgain()
        {
            // Stopping must release the port: todson then returns false for the cashbox, and an
            // ENQ gets no byte back within 500 ms.
            _cashbox.Service.StopCashbox(CashboxFixture.Cashbox);
            Assert.False(CashboxContainerFacade.todson(CashboxFixture.Cashbox));
            _cashbox.Pos.Write(Enq);
            Assert.Throws<TimeoutException>(() => _cashbox.Pos.ReadByte(500));

            // касса снова на порту: ENQ, оставшийся без ответа, получает ответ
            Assert.True(_cashbox.Service.TryStartCashbox(CashboxFixture.Cashbox));
            // The ENQ written while the cashbox was stopped is still waiting in the pty, so the
            // restarted emulator answers it with NAK; reading that NAK here keeps the next Send's
            // handshake in step.
            Assert.Equal(Nak, _cashbox.Pos.ReadByte(3000));
            Assert.Equal(new byte[] { 0x13, 0x00, 0x1E }, Send("13 1E 00 00 00"));
        }
    }
}
