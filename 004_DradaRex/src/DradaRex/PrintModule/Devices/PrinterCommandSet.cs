using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// 印表機指令集。
    /// </summary>
    internal abstract class PrinterCommandSet : IDisposable
    {
        protected Provider Provider { get; private set; }

        protected Encoding Encoding { get; set; }

        protected PrinterCommandSet(Provider provider)
        {
            Provider = provider;
        }

        public void Dispose()
        {
            if (Provider == null)
                return;

            Provider.Dispose();
            Provider = null;
        }

        public virtual void SetRightSideCharacterSpacing(byte spacing)
        {
            Provider.WriteRawData(new byte[] { 27, 32, spacing });
        }

        public virtual void SetPrintMode(PrintModes mode)
        {
            Provider.WriteRawData(new byte[] { 27, 33, (byte)mode });
        }

        public virtual void SetUnderlineMode(UnderlineMode mode)
        {
            Provider.WriteRawData(new byte[] { 27, 45, (byte)mode });
        }

        public virtual void SetUnderline(bool enabled)
        {
            Provider.WriteRawData(new byte[] { 27, 45, enabled ? (byte)49 : (byte)48 });
        }

        public virtual void SetEmphasized(bool enabled)
        {
            Provider.WriteRawData(new byte[] { 27, 69, enabled ? (byte)1 : (byte)0 });
        }

        public virtual void SetDoubleStrike(bool enabled)
        {
            Provider.WriteRawData(new byte[] { 27, 71, enabled ? (byte)1 : (byte)0 });
        }

        public virtual void SetInternationalCharacterSet(InternationalCharacterSet characterSet)
        {
            Provider.WriteRawData(new byte[] { 27, 82, (byte)characterSet });
        }

        public virtual void SetRotate90(bool enabled)
        {
            Provider.WriteRawData(new byte[] { 27, 86, enabled ? (byte)49 : (byte)48 });
        }

        public virtual void SetCharacterCodeTable(byte table, Encoding encoding)
        {
            Encoding = encoding;
            Provider.WriteRawData(new byte[] { 27, 116, table });
        }

        public virtual void SetUpsideDown(bool enabled)
        {
            Provider.WriteRawData(new byte[] { 27, 123, enabled ? (byte)1 : (byte)0 });
        }

        public virtual void SetCharacterSize(CharacterScale width, CharacterScale height)
        {
            Provider.WriteRawData(new byte[] { 29, 33, (byte)((byte)width * 16 + (byte)height) });
        }

        public virtual void SetReversePrinting(bool enabled)
        {
            Provider.WriteRawData(new byte[] { 29, 66, enabled ? (byte)1 : (byte)0 });
        }

        public virtual void SetOneEighthLineSpacing()
        {
            Provider.WriteRawData(new byte[] { 27, 48 });
        }

        public virtual void SetDefaultLineSpacing()
        {
            Provider.WriteRawData(new byte[] { 27, 50 });
        }

        public virtual void SetLineSpacing(byte spacing)
        {
            Provider.WriteRawData(new byte[] { 27, 51, spacing });
        }

        public virtual void LineFeed()
        {
            Provider.WriteRawData(new byte[] { 10 });
        }

        public virtual void CarriageReturn()
        {
            Provider.WriteRawData(new byte[] { 13 });
        }

        public virtual void PrintAndFeedPaper(byte dots)
        {
            Provider.WriteRawData(new byte[] { 27, 74, dots });
        }

        public virtual void PrintAndFeedLines(byte lines)
        {
            Provider.WriteRawData(new byte[] { 27, 100, lines });
        }

        public virtual void SetPrintDensity(PrintDensity density)
        {
            Provider.WriteRawData(new byte[] { 29, 124, (byte)density });
        }

        public virtual void WriteText(string text)
        {
            WriteText(Encoding, text);
        }

        protected virtual void WriteText(Encoding encoding, string text)
        {
            Provider.WriteRawData(TextEncoding.GetBytes(text, encoding));
        }

        public virtual void PrintBitImage(BitImageMode mode, params byte[] data)
        {
            byte bytesPerColumn;
            switch (mode)
            {
                case BitImageMode.EightDotSingleDensity:
                case BitImageMode.EightDotDoubleDensity:
                    bytesPerColumn = 1;
                    break;
                case BitImageMode.TwentyFourDotSingleDensity:
                case BitImageMode.TwentyFourDotDoubleDensity:
                    bytesPerColumn = 3;
                    break;
                default:
                    throw new NotSupportedException();
            }

            int columns = data.Length / bytesPerColumn;
            Provider.WriteRawData(new byte[] { 27, 42, (byte)mode, (byte)(columns & 255), (byte)(columns >> 8) }.Concat(data).ToArray());
        }

        public virtual void HorizontalTab()
        {
            Provider.WriteRawData(new byte[] { 9 });
        }

        public virtual void SetAbsolutePosition(ushort position)
        {
            Provider.WriteRawData(new byte[] { 27, 36, (byte)(position & 255), (byte)(position >> 8) });
        }

        public virtual void SetHorizontalTabPositions(params byte[] positions)
        {
            if (positions.Length > 32)
                throw new ArgumentOutOfRangeException();

            var command = new List<byte>();
            command.Add(27);
            command.Add(68);
            command.AddRange(positions);
            command.Add(0);
            Provider.WriteRawData(command.ToArray());
        }

        public virtual void SetRelativePosition(ushort position)
        {
            Provider.WriteRawData(new byte[] { 27, 92, (byte)(position & 255), (byte)(position >> 8) });
        }

        public virtual void SetJustification(Justification justification)
        {
            Provider.WriteRawData(new byte[] { 27, 97, (byte)justification });
        }

        public virtual void SetAbsoluteVerticalPosition(ushort position)
        {
            Provider.WriteRawData(new byte[] { 29, 36, (byte)(position & 255), (byte)(position >> 8) });
        }

        public virtual void SetLeftMargin(ushort margin)
        {
            Provider.WriteRawData(new byte[] { 29, 76, (byte)(margin & 255), (byte)(margin >> 8) });
        }

        public virtual void SetPrintAreaWidth(ushort width)
        {
            Provider.WriteRawData(new byte[] { 29, 87, (byte)(width & 255), (byte)(width >> 8) });
        }

        public virtual void PartialCut()
        {
            Provider.WriteRawData(new byte[] { 27, 105 });
        }

        public virtual void SetPrinterFunction(bool enabled, byte value)
        {
            Provider.WriteRawData(new byte[] { 28, 80, enabled ? (byte)1 : (byte)0, value });
        }

        public virtual void Initialize()
        {
            Provider.WriteRawData(new byte[] { 27, 64 });
        }

        public virtual void SetPaperSensor(bool enabled)
        {
            Provider.WriteRawData(new byte[] { 27, 99, enabled ? (byte)1 : (byte)0 });
        }

        public virtual void SetExtendedMode(bool enabled = false)
        {
            Provider.WriteRawData(new byte[] { 27, 120, enabled ? (byte)1 : (byte)0 });
        }

        public virtual int ReadVersion()
        {
            Provider.WriteRawData(new byte[] { 28, 176 });
            byte[] data = Provider.ReadRawData(2);
            return data[0] * 10 + data[1];
        }

        public virtual void SendVendorCommand(int value)
        {
            Provider.WriteRawData(new byte[] { 28, 192, 170, 15, 238, 11, 4 });
        }

        public virtual void SetMotionUnits(byte horizontal, byte vertical)
        {
            Provider.WriteRawData(new byte[] { 29, 80, horizontal, vertical });
        }

        public virtual void SetSensorMode(byte sensor, SensorMode mode)
        {
            Provider.WriteRawData(new byte[] { 29, 112, sensor, (byte)mode });
        }

        public virtual void SetMarkPosition(ushort position)
        {
            byte low = (byte)(position & 255);
            Provider.WriteRawData(new byte[] { 29, 232, (byte)(position >> 8), low });
        }

        public virtual void SetMarkOffset(ushort offset)
        {
            byte low = (byte)(offset & 255);
            Provider.WriteRawData(new byte[] { 29, 231, (byte)(offset >> 8), low });
        }

        public virtual void EnableMarkDetection()
        {
            Provider.WriteRawData(new byte[] { 29, 246 });
        }

        public virtual void DisableMarkDetection()
        {
            Provider.WriteRawData(new byte[] { 29, 248 });
        }

        protected virtual byte[] ReadStatus(byte length = 1)
        {
            Provider.WriteRawData(new byte[] { 29, 114, 1 });
            return Provider.ReadRawData(length);
        }

        public void PrintBarcode(byte[] data)
        {
            SetBarcodeHeight(100);
            SetBarcodeLeftMargin(20);
            SetBarcodeWidth(2);
            SetHriPosition(2);
            SelectBarcodeType(2);

            byte[] command = BarcodeData.Encode(data);
            command = command.Concat(new byte[2]).ToArray();
            Provider.WriteRawData(command);
        }

        private void SelectBarcodeType(byte type)
        {
            Provider.WriteRawData(new byte[] { 29, 107, type });
        }

        private void SetHriPosition(byte position)
        {
            Provider.WriteRawData(new byte[] { 29, 72, position });
        }

        private void SetBarcodeHeight(byte height)
        {
            Provider.WriteRawData(new byte[] { 29, 104, height });
        }

        private void SetBarcodeLeftMargin(byte margin)
        {
            Provider.WriteRawData(new byte[] { 29, 120, margin });
        }

        private void SetBarcodeWidth(byte width)
        {
            Provider.WriteRawData(new byte[] { 29, 119, width });
        }

        public void OpenCashDrawer()
        {
            Provider.WriteRawData(new byte[] { 27 });
            Provider.WriteRawData(new byte[] { 112, 0, 50, 250 });
        }

        public void PrintQrCode(string text, byte size = 50, byte moduleSize = 8)
        {
            byte[] data = EncodingFactory.Instance.GetEncoding("").GetBytes(text);
            int length = data.Length + 3;
            byte lengthLow = (byte)(length % 256);
            byte lengthHigh = (byte)(length / 256);

            byte[] selectModel = new byte[] { 29, 40, 107, 4, 0, 49, 65, 50, 0 };
            byte[] setModuleSize = new byte[] { 29, 40, 107, 3, 0, 49, 67, moduleSize };
            byte[] setErrorCorrection = new byte[] { 29, 40, 107, 3, 0, 49, 69, 49 };
            byte[] storeData = new byte[] { 29, 40, 107, lengthLow, lengthHigh, 49, 80, 48 };
            byte[] print = new byte[] { 29, 40, 107, 3, 0, 49, 81, 48 };

            Provider.WriteRawData(selectModel
                .Concat(setModuleSize)
                .Concat(setErrorCorrection)
                .Concat(storeData)
                .Concat(data)
                .Concat(print)
                .ToArray());
        }
    }
}
