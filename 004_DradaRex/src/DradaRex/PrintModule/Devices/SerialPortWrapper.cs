/*
 * Carries out one request/reply exchange with a device over a serial port. SendMessage takes a
 * sequence byte from the configuration, frames the request with SerialPortCommandParser, clears
 * the port buffers, writes the frame and blocks in ReadMessage until a full reply arrives.
 * ParseMessage then checks the reply's checksum and splits its payload at 0x1C into strings. The
 * port itself is opened lazily by the base class on the first exchange.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Devices
{
    class SerialPortWrapper : CommunicationPortWrapperBase
    {
        public SerialPortWrapper(SerialPortConfiguration configuration)
        {
            _state = new PortState();
            _configuration = configuration;
        }

        private PortState _state;
        protected PortState _State
        {
            get { return _state; }
            set { _state = value; }
        }

        private SerialPortConfiguration _configuration;
        protected SerialPortConfiguration _Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        protected override SerialPort PrepareSerialPort()
        {
            // Uses fixed 8 data bits, no parity and one stop bit; only the name, speed and
            // timeouts come from configuration, and the same timeout applies to reads and writes.
            var serialPort = new SerialPort(_Configuration.PortName, (int)_Configuration.BaudRate, Parity.None, 8, StopBits.One)
            {
                DtrEnable = true,
                ReadTimeout = _Configuration.CommandTimeout,
                WriteTimeout = _Configuration.CommandTimeout
            };

            serialPort.Open();
            return serialPort;
        }

        public string[] SendMessage(string command, byte addressByte, params string[] content)
        {
            var sequenceByte = GetSequenceByte();
            var byteCommand = new SerialPortCommandParser().
                BeginMessage().
                AddCommand(command).
                AddRawByte(sequenceByte).
                AddByte(addressByte).
                AddText(content).
                EndMessage().
                AddCheckSum();

            // Clearing first keeps a stale reply from being taken as the answer to this request.
            DiscardBuffers();
            SendCommand(byteCommand);
            return ParseMessage(ReadMessage());
        }

        internal void SendCommand(SerialPortCommandParser command)
        {            
            base.SendCommand(command.GetMessage());
        }

        public byte[] ReadMessage()
        {
            var items = new List<byte>();
            
            // Skips any bytes before the 0x02 start marker; if none arrives, the read timeout ends
            // the wait with an exception.
            byte beginByte = base.ReadByte();
            while (beginByte != 0x02)
                beginByte = base.ReadByte();
            items.Add(beginByte);
            // Collects bytes up to and including the first 0x03, then the four bytes after it,
            // which ParseMessage treats as the checksum text.
            do
            {
                var x = base.ReadByte();
                items.Add(x);
            }
            while (items.Last() != 0x03);
            items.Add(base.ReadByte());
            items.Add(base.ReadByte());
            items.Add(base.ReadByte());
            items.Add(base.ReadByte());
                        
            return items.ToArray();
        }
        
        public string[] ParseMessage(byte[] inputValue)
        {
            var ctrl = inputValue.First();
            var sequence = inputValue.Skip(1).First();
            var address = Enumerable.Reverse(inputValue).Skip(4).First();

            var checkSum = Enumerable.Reverse(inputValue).Take(4).ToArray();
            // Drops the 0x02 and the sequence byte at the front and the 0x03 plus four checksum
            // bytes at the end; a 12-byte reply yields bytes 2 to 6, five bytes in all.
            var messageBytes = inputValue.Skip(2).Take(inputValue.Length - 7).ToArray();

            // Recomputes the checksum over everything before the last four bytes and compares it
            // with those bytes read as ASCII text; a mismatch throws NotSupportedException.
            if (CheckSum.GetCheckSum(inputValue.Take(inputValue.Length - 4)) != BufferParsing.StringToByte(Encoding.ASCII.GetString(Enumerable.Reverse(checkSum).ToArray())).ToByte())
                throw new NotSupportedException();
            
            return ExtractMessageLines(messageBytes, 0x1C).ToArray();
        }

        protected byte GetSequenceByte()
        {
            return _configuration.GetSequenceByte();
        }

        /// <summary>
        /// Consecutive delimiters yield empty strings. A trailing segment without a closing
        /// delimiter is still returned, while a final delimiter adds no extra empty entry.
        /// </summary>
        private IEnumerable<string> ExtractMessageLines(IEnumerable<byte> inputValue, byte delimiter = 0x1C)
        {
            var segment = new List<byte>();
            foreach (var nextByte in inputValue)
            {
                if (nextByte != delimiter)
                    segment.Add(nextByte);
                else
                {
                    var appendString = Encoding.ASCII.GetString(segment.ToArray());
                    segment.Clear();
                    yield return appendString;
                }
            }

            if (segment.Count != 0)
            {
                var lastString = Encoding.ASCII.GetString(segment.ToArray());
                segment.Clear();
                yield return lastString;
            }
        }
    }
}
