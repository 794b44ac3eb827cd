using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Utils.Devices;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Пара псевдотерминалов (socat): сторона модуля печати — /dev/ttyUSB97, сторона POS-программы — файл во /tmp.
    /// Эмулятор ФР открывает свою сторону так же, как программа (SerialPortFactory через Bdf).
    /// </summary>
    public sealed class EmulatorPortFixture : IDisposable
    {
        public const string DevicePort = "/dev/ttyUSB97";
        public readonly string PosSide = "/tmp/pos-side-" + Process.GetCurrentProcess().Id;
        private readonly Process _socat;
        private Thread _loop;
        private volatile bool _stop;

        public EmulatorPortFixture()
        {
            File.Delete(DevicePort);
            File.Delete(PosSide);
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={DevicePort} pty,raw,echo=0,link={PosSide}") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DevicePort) && File.Exists(PosSide)); i++) Thread.Sleep(100);
            Pos = new SerialPortOnUnix(PosSide);
            Pos.Open();
        }

        internal SerialPortOnUnix Pos { get; private set; }

        internal ShtrihDevice Device { get; private set; }

        /// <summary>Запускает ФР на порту, как его запускает касса: Bdf шагает в цикле</summary>
        internal void StartRegister()
        {
            Device = new ShtrihDevice(InterceptorType.None);
            var bdf = new Bdf(new BdfArgs { ComPort = new dyfmgf(Device), PortName = DevicePort, BaudRate = BaudRates.Speed115200, Timeout = 100 });
            bdf.Start();
            _loop = new Thread(() => { while (!_stop) bdf.Step(); bdf.Stop(); }) { IsBackground = true };
            _loop.Start();
        }

        public void Dispose()
        {
            _stop = true;
            _loop?.Join(5000);
            Pos.Close();
            if (!_socat.HasExited) _socat.Kill();
            File.Delete(DevicePort);
        }
    }

    public class ShtrihEmulatorTests : IClassFixture<EmulatorPortFixture>
    {
        private const byte Stx = 0x02, Enq = 0x05, Ack = 0x06, Nak = 0x15;
        private readonly EmulatorPortFixture _port;

        public ShtrihEmulatorTests(EmulatorPortFixture port)
        {
            _port = port;
            if (_port.Device == null) _port.StartRegister();
        }

        /// <summary>Посылает кадр как POS-программа (ENQ, STX LEN DATA LRC) и возвращает данные кадра ответа</summary>
        private byte[] Send(string hex, bool badLrc = false)
        {
            var data = hex.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
            var pos = _port.Pos;
            pos.Write(Enq);
            Assert.Equal(Nak, pos.ReadByte(3000));
            byte lrc = (byte)data.Aggregate(data.Length, (x, b) => x ^ b);
            pos.Write(new[] { Stx, (byte)data.Length }.Concat(data).Concat(new[] { (byte)(badLrc ? ~lrc : lrc) }).ToArray());
            var answer = pos.ReadByte(3000);
            if (answer != Ack) return new[] { answer };
            Assert.Equal(Stx, pos.ReadByte(3000));
            var reply = new byte[pos.ReadByte(3000)];
            for (int i = 0; i < reply.Length; i++) reply[i] = pos.ReadByte(3000);
            Assert.Equal((byte)reply.Aggregate(reply.Length, (x, b) => x ^ b), pos.ReadByte(3000));
            pos.Write(Ack);
            return reply;
        }

        [Fact]
        public void Beep_ShortAndLongStatus_AnswerWithOperatorNumber()
        {
            Assert.Equal(new byte[] { 0x13, 0x00, 0x1E }, Send("13 1E 00 00 00"));
            Assert.Equal(new byte[] { 0x10, 0, 0x1E, 0xD3, 0, 4, 0, 0, 0x9F, 0xDB, 0, 0, 0, 0, 0, 0 }, Send("10 1E 00 00 00"));
            var status = Send("11 1E 00 00 00");
            Assert.Equal(48, status.Length);
            Assert.Equal(new byte[] { 0x11, 0, 0x1E }, status.Take(3).ToArray());
            Assert.Equal(new byte[] { 0xD3, 0, 4, 0 }, status.Skip(13).Take(4).ToArray());
        }

        [Fact]
        public void WrongPassword_UnknownCommand_BadLrc_AreRefused()
        {
            Assert.Equal(new byte[] { 0x13, 0x4F }, Send("13 63 00 00 00"));
            Assert.Equal(new byte[] { 0xFA, 0x37 }, Send("FA 1E 00 00 00"));
            Assert.Equal(new[] { Nak }, Send("13 1E 00 00 00", badLrc: true));
        }

        [Fact]
        public void Registers_AnswerStateValues()
        {
            var manager = _port.Device.DeviceState.CasheboxManager;
            manager.CashRegisters[241] = 1234.5m;
            manager.OperRegisters[148] = 7;
            manager.Sums.Sell = 10m;
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0x3A, 0xE2, 0x01, 0, 0, 0 }, Send("1A 1E 00 00 00 F1"));
            Assert.Equal(new byte[] { 0x1B, 0, 0x1E, 7, 0 }, Send("1B 1E 00 00 00 94"));
            var sums = Send("62 1E 00 00 00 00");
            Assert.Equal(3 + 8 + 6 * 3, sums.Length);
            Assert.Equal(1000, BitConverter.ToInt32(sums, 3));
        }

        [Fact]
        public void DateProgramming_IsConfirmed()
        {
            Assert.Equal(new byte[] { 0x22, 0 }, Send("22 1E 00 00 00 01 02 19"));
            Assert.Equal(AnswerCode.DateConfirmationNeeded, _port.Device.DeviceState.LastAnswer);
            Assert.Equal(new byte[] { 0x23, 0 }, Send("23 1E 00 00 00 01 02 19"));
            Assert.Equal(AnswerCode.Ok, _port.Device.DeviceState.LastAnswer);
            Assert.Equal(new byte[] { 0x21, 0 }, Send("21 1E 00 00 00 0C 1E 00"));
        }
    }
}
