using System;
using System.Globalization;
using System.Linq;
using System.Text;
using DradaRex.Utils.Conversion;
using DradaRex.PrintModule.Devices.Drivers;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Читатель типизированных полей
    /// </summary>
    class FirmwareReader : BinaryReader
    {
        public FirmwareReader(byte[] inputData) : this(null, inputData) { }
        public FirmwareReader(Encoding encoding, byte[] input) : base(encoding, input) { }


        protected override Encoding Encoding
        {
            get { return new ShtrihEncoding(); }
        }

        public DateTime GetDate()
        {
            return new DateTime(2000 + ReadByte(), ReadByte(), ReadByte());
        }
        public TimeSpan GetTime()
        {
            return new TimeSpan(ReadByte(), ReadByte(), ReadByte());
        }

        public string GetShortVersion()
        {
            return new string(new[] { Convert.ToChar(ReadByte()), '.', Convert.ToChar(ReadByte()) });
        }

        public string GetTaxNumber()
        {
            var buffer = ReadBytes(6);

            if (buffer.All(x => x == 0xFF)) return null;

            var val = buffer.ToUInt64BigEndian();
            return val.ToString(CultureInfo.InvariantCulture);
        }
    }
}
