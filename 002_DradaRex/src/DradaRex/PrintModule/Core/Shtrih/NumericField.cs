using System;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal abstract partial class NumericField : StorageField
    {
        private readonly uint maxValue;
        private readonly uint minValue;

        protected NumericField(FrTableRow owner, byte number, string name, byte length, uint minValue, uint maxValue,
            object defaultValue, string code) : base(owner, number, name, length, defaultValue, code)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
        }

        public uint MaxValue
        {
            get
            {
                return maxValue;
            }
        }

        public uint MinValue
        {
            get
            {
                return minValue;
            }
        }

        protected override void Decode(byte[] data)
        {
            RawValue =
                new LittleEndianNumberReader(data).fiqqtd(Length);
        }

        protected override byte[] Encode()
        {
            return new LittleEndianFieldWriter().tghtdo(Convert.ToUInt64(RawValue), Length).tghtdo();
        }
    }
}
