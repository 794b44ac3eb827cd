using System;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class UIntField : NumericField
    {
        public UIntField(FrTableRow owner, byte number, string name, byte length, uint minValue,
                   uint maxValue, uint defaultValue, string code) : base(owner, number, name, length, 
                       minValue, maxValue, defaultValue, code)
        {
        }

        public uint Value
        {
            get
            {
                return Convert.ToUInt32(RawValue);
            }
            set
            {
                RawValue = value;
            }
        }
    }
}
