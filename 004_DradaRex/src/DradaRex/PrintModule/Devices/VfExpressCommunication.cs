#region Using directives

using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;

#endregion

namespace DradaRex.PrintModule.Devices
{
    internal class VfExpressCommunication : System.IDisposable
    {
        private readonly Encoding _dosEncoding;
        private readonly IDisposableLazy<SerialPort> _serialPort;
        private readonly SerialPortConfiguration _serialPortConfiguration;
        private readonly VfExpressProtocol _vfExpressProtocol;

        public VfExpressCommunication(SerialPortConfiguration serialPortConfiguration)
        {
            _vfExpressProtocol = new VfExpressProtocol();
            _dosEncoding = Encoding.GetEncoding(1251);
            _serialPortConfiguration = serialPortConfiguration;
            _serialPort = new DisposableLazy<SerialPort>(GetSerialPort);
        }

#region Properties

        protected VfExpressProtocol VfExpressProtocol
        {
            get { return _vfExpressProtocol; }
        }
        protected IDisposableLazy<SerialPort> SerialPort
        {
            get { return _serialPort; }
        }
        protected SerialPortConfiguration SerialPortConfiguration
        {
            get { return _serialPortConfiguration; }
        }
        protected SerialPort Port
        {
            get { return SerialPort.Value; }
        }
        protected Encoding DosEncoding
        {
            get { return _dosEncoding; }
        }
#endregion

#region Dispose cycle

        public void Dispose()
        {
            if (SerialPort == null)
                return;
            SerialPort.Dispose();
        }

#endregion

        protected SerialPort GetSerialPort()
        {
            var serialPort = new SerialPort(SerialPortConfiguration.PortName, (int)SerialPortConfiguration.BaudRate, Parity.None, 8, StopBits.One)
            {
                ReadTimeout = SerialPortConfiguration.CommandTimeout,
                WriteTimeout = SerialPortConfiguration.CommandTimeout
            };
            serialPort.Open();
            return serialPort;
        }

        internal VfExpressResponse SendCommand(byte code, bool trimLastSeparator, params string[] commandParameters)
        {
            var sendDataFrame = MakeDataFrame(code, trimLastSeparator, commandParameters);
            return SendDataFrame(sendDataFrame);
        }

        private byte[] MakeDataFrame(byte code, bool trimLastSeparator, string[] commandParameters)
        {
            var commandDataFrame = MakeCommandDataFrame(code, trimLastSeparator, commandParameters);

            var checkDataFrame = MakeCheckDataFrame(commandDataFrame);

            var packetDataFrame = new List<byte> { 1 };
            packetDataFrame.AddRange(commandDataFrame);
            packetDataFrame.AddRange(checkDataFrame);
            packetDataFrame.Add(3);

            var sendDataFrame = packetDataFrame.ToArray();

            DiscardInBuffer();
            PortWrite(sendDataFrame);

            return sendDataFrame;
        }

        private byte[] MakeCommandDataFrame(byte code, bool trimLastSeparator, params string[] commandParameters)
        {
            var commandDataFrame = new List<byte>();

            commandDataFrame.Add(VfExpressProtocol.GetCompleteQueryLoggingCharacter());
            commandDataFrame.Add(code);
            for (var commandParameterIndex = 0; commandParameterIndex < commandParameters.Length; commandParameterIndex++)
            {
                var commandParameter = commandParameters[commandParameterIndex];
                var commandParameterBytes = VfExpressProtocol.GetBytes(commandParameter);

                foreach (var commandParameterByte in commandParameterBytes)
                {
                    if (commandParameterByte < 32)
                    {
                        commandDataFrame.Add(16);
                        commandDataFrame.Add((byte)(commandParameterByte + 64));
                    }
                    else
                        commandDataFrame.Add(commandParameterByte);
                }
                if (!trimLastSeparator || commandParameterIndex != commandParameters.Length - 1)
                    commandDataFrame.Add(9);
            }
            commandDataFrame.Add(5);
            commandDataFrame.Insert(0, (byte)(commandDataFrame.Count + 1 + 32));
            return commandDataFrame.ToArray();
        }

        private VfExpressResponse SendDataFrame(byte[] sendDataFrame)
        {
            var loggerAttemptIndex = 1;
            const int maximumAttemptsCount = 3;
            while (loggerAttemptIndex <= maximumAttemptsCount)
            {
                try
                {
                    return HandleWaitResponse(sendDataFrame);
                }
                catch (System.TimeoutException)
                {
                    Logger.Warn($"Истекло время ожидания пакета #{loggerAttemptIndex}");
                }
                loggerAttemptIndex++;
            }
            throw new System.Exception("Не удалось дождаться ответа от устройства");
        }

        private VfExpressResponse HandleWaitResponse(byte[] sendDataFrame)
        {
            var kkmState =  HandleWaitStateByte(sendDataFrame);
            Logger.AegisAssert(kkmState == 1).WhenFalseThenThrow($"Ответ на команду содержит неверный байт начала, код ={kkmState}");

            var responseDataFrame = HandleWaitResponseData();
            var errorCode = GetCommandErrorCode(responseDataFrame);
            Logger.AegisAssert(errorCode == VfExpressProtocol.CommandSuccessCode).WhenFalseThenThrow($"Ошибка при выполнении команды, код ={errorCode}");
            var commandCode = ValidateResponseCommandCode(responseDataFrame);
            Logger.AegisAssert(commandCode == sendDataFrame[3]).WhenFalseThenThrow($"Ответ на команду содержит неверный код команды. Наш код ={sendDataFrame[3]}, код ответа ={commandCode}");
            var responseCheckDataFrame = GetResponseFs();
            var checkDataFrame = MakeCheckDataFrame(responseDataFrame);
            Logger.AegisAssert(EnumerableExtensions.ListEquals(responseCheckDataFrame, checkDataFrame)).WhenFalseThenThrow($"Ответ на содержит неверный check byte. should: {String(responseCheckDataFrame)} contained: {String(checkDataFrame)}");

            var endByte = HandleWaitEotByte();
            Logger.AegisAssert(endByte == 3).WhenFalseThenThrow($"Ответ на команду содержит неверный байт окончания, код ={endByte}");
            return new VfExpressResponse(VfExpressProtocol, GetResponseData(responseDataFrame), GetResponseDataMask(responseDataFrame));
        }

        private byte HandleWaitStateByte(byte[] sendDataFrame)
        {
            byte kkmResponse;
            while (true)
            {
                kkmResponse = ReadByte();
                switch (kkmResponse)
                {
                    case 21:
                        PortWrite(sendDataFrame);
                        continue;
                    case 22:
                        Thread.Sleep(1);
                        continue;
                }
                break;
            }
            return kkmResponse;
        }

        private byte[] HandleWaitResponseData()
        {
            var responseDataLengthByte = ReadByte();
            var responseDataLength = (byte)(responseDataLengthByte - 1 - 32);
            var responseData = new List<byte>(responseDataLength) { responseDataLengthByte };
            responseData.AddRange(PortRead(responseDataLength));
            return responseData.ToArray();
        }

        private byte GetCommandErrorCode(byte[] responseDataFrame)
        {
            return responseDataFrame[1];
        }
        private byte ValidateResponseCommandCode(byte[] responseDataFrame)
        {
            return responseDataFrame[2];
        }
        private byte[] GetResponseData(byte[] responseDataFrame)
        {
            return responseDataFrame.Skip(3).TakeWhile(item => item != 4).ToArray();
        }
        private byte[] GetResponseDataMask(byte[] responseDataFrame)
        {
            return responseDataFrame.SkipWhile(item => item != 4).Skip(1).TakeWhile(item => item != 5).ToArray();
        }

        private byte[] GetResponseFs()
        {
            return PortRead(4);
        }
        private byte HandleWaitEotByte()
        {
            return ReadByte();
        }

        private void DiscardInBuffer()
        {
            Port.DiscardInBuffer();
        }
        private void PortWrite(params byte[] bytes)
        {
            Port.Write(bytes, 0, bytes.Length);
        }
        private byte ReadByte()
        {
            return PortRead(1)[0];
        }
        private byte[] PortRead(byte readLength)
        {
            var stopwatch = Stopwatch.StartNew();
            while (Port.BytesToRead < readLength)
            {
                Thread.Sleep(1);
                if (stopwatch.Elapsed.TotalMilliseconds > SerialPortConfiguration.CommandTimeout)
                    throw new System.TimeoutException();
            }
            var readedBytes = new byte[(int)readLength];
            Port.Read(readedBytes, 0, readedBytes.Length);
            return readedBytes;
        }
        private static byte[] MakeCheckDataFrame(IEnumerable<byte> commandDataFrame)
        {
            return commandDataFrame
                .Aggregate(0u, (sum, value) => sum + value)
                .ToString("X4")
                .Select(ch => (byte)(byte.Parse(ch.ToString(), NumberStyles.HexNumber) + '0'))
                .ToArray();
        }
        private static string String(IEnumerable<byte> sendDataFrame, string separator = " ")
        {
            return string.Join(separator, sendDataFrame.Select(b => b.ToString("_0D")));
        }
    }
}
