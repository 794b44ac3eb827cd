using System;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ByteField : NumericField
    {
        public ByteField(FrTableRow owner, byte number, string name, byte length, uint minValue,
                  uint maxValue, byte defaultValue, string code) : base(owner, number, name, 
                      length, minValue, maxValue, defaultValue, code)
        {
        }

        public byte Value
        {
            get
            {
                return Convert.ToByte(RawValue);
            }
            set
            {
                RawValue = value;
            }
        }
    }
}
