namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class AsciiStaticString : ByteField
    {
        public AsciiStaticString(FrTableRow owner, string name, byte value, string code) :
            base(owner, 0, name, 1, value, value, value, code)
        {
        }

        protected override void Decode(byte[] data)
        {
        }
    }
}
