/*
 * Builds a request frame through chained calls on one growing byte list. The frame is 0x02, a
 * four-character command, raw bytes, text fields each closed by 0x1C, 0x03, and finally a text
 * checksum over everything before it. Callers must keep that order, since AddCheckSum covers only
 * the bytes already appended.
 */
using System.Collections.Generic;

namespace DradaRex.PrintModule.Devices
{
    class SerialPortCommandParser
    {
        private List<byte> _value;

        private List<byte> _Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public SerialPortCommandParser()
        {
            Reset();
        }

        /// <summary>
        /// Starts a fresh list, so arrays returned earlier by GetMessage stay unchanged.
        /// </summary>
        public SerialPortCommandParser Reset()
        {
            _Value = new List<byte>();
            return this;
        }

        public SerialPortCommandParser BeginMessage()
        {
            AppendByte(0x02);
            return this;
        }

        public SerialPortCommandParser AddCommand(string commandToken)
        {
            // Keeps exactly the first four characters; a shorter token makes Substring throw
            // ArgumentOutOfRangeException.
            AppendText(commandToken.Substring(0, 4));
            return this;
        }

        public SerialPortCommandParser AddRawByte(byte value)
        {
            AppendByte(value);
            return this;
        }

        public SerialPortCommandParser AddByte(byte addressByte)
        {
            return AddText(BufferParsing.ByteToString(addressByte));
        }

        /// <summary>
        /// Every field, the last one included, gets a trailing 0x1C; for example AddText("A", "B")
        /// appends 'A', 0x1C, 'B', 0x1C.
        /// </summary>
        public SerialPortCommandParser AddText(string text)
        {
            AppendText(text);
            AppendByte(0x1C);
            return this;
        }

        public SerialPortCommandParser AddText(params string[] text)
        {
            return AddText((IEnumerable<string>)text);
        }

        public SerialPortCommandParser AddText(IEnumerable<string> texts)
        {
            foreach (var text in texts)
                AddText(text);
            return this;
        }

        public SerialPortCommandParser EndMessage()
        {
            AppendByte(0x03);
            return this;
        }

        public SerialPortCommandParser AddCheckSum()
        {
            // The checksum is taken over the whole list so far, which includes the 0x02 and 0x03
            // markers when called after EndMessage.
            AppendText(BufferParsing.ByteToString(CheckSum.GetCheckSum(_Value)));
            return this;
        }

        protected void AppendText(string text)
        {
            AppendBytes(System.Text.Encoding.ASCII.GetBytes(text));
        }

        protected void AppendByte(byte addresByte)
        {
            _Value.Add(addresByte);
        }

        protected void AppendBytes(params byte[] bytes)
        {
            _Value.AddRange(bytes);
        }

        public byte[] GetMessage()
        {
            return _Value.ToArray();
        }
    }
}
