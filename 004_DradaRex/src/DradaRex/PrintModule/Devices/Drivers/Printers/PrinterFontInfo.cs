namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    internal class PrinterFontInfo : IPrinterFontInfo
    {
        private readonly ushort enHorzSize;
        private readonly byte enVertSize;
        private readonly byte enCharWidth;
        private readonly byte enCharLength;

        public PrinterFontInfo(ushort hSize, float vSize, float charWidth)
        {
            this.enHorzSize = hSize;
            this.enVertSize = (byte)vSize;
            this.enCharWidth = (byte)charWidth;
            this.enCharLength = (byte)(this.enHorzSize / vSize);
        }

        public ushort HorizontalSize
        {
            get { return this.enHorzSize; }
        }

        public byte VerticalSize
        {
            get { return this.enVertSize; }
        }

        public byte CharWidth
        {
            get { return this.enCharWidth; }
        }

        public byte CharLength
        {
            get { return this.enCharLength; }
        }
    }
}
