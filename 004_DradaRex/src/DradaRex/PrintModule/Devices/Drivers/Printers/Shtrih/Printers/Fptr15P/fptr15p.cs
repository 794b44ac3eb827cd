using System;
using System.Linq;
using System.Text;
using System.Drawing;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.PrintingDevice.ServiceObjects;
using ZXing;
using ZXing.Common;
using DradaRex.PrintModule.Devices.Environment;
using db = DradaRex.Resources;
using DradaRex.PrintModule.Devices.Exceptions;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Printers.Fptr15P
{
    internal class fptr15p : ShtrihPrinter, IPrinter, IDisposable, IPrinterNonFiscal
    {
        #region Частные поля

        private const int Fptr15pTextLineInByte = 36; // Минимальное количество символов в линии печати

        private readonly bool _is58;

        private int _textLength;

        private int _printerWidth;

        private bool _bufferMode;

        private bool _rollMode;

        private readonly byte[][] _logoLines = new byte[1199][];

        #endregion

        #region Конструкторы

        public fptr15p(PrintingDevice.PrintingDevice pd, int timeout, int portspeed, bool is58) : base(pd, timeout, portspeed) { _is58 = is58; }

        #endregion


        #region Параметры принтера

        protected Byte PrinterTextLength
        {
            get
            {
                return (Byte)decodePrinterParam(new byte[] { ReadPrinterParam(24, 0, 0).First() });
            }
        }

        protected UInt16 PrinterWidth
        {
            get
            {
                return (UInt16)decodePrinterParam(ReadPrinterParam(24, 0, 0).Skip(1).Take(2).ToArray());
            }
        }

        protected Byte PrinterRows
        {
            get { return (Byte)decodePrinterParam(ReadTableParam(2, 1, 30)); }
            set { WriteTableParam(2, 1, 30, encodeIntByte(value)); }
        }

        protected bool PrintBuffer
        {
            get { return decodePrinterParamOrDefault(3, ReadTableParam(2, 1, 34)) == 1; }
            set { WriteTableParam(2, 1, 34, encodeIntByte(value ? (byte)1 : (byte)3)); }
        }

        protected Byte PrinterFlagsB
        {
            get { return (Byte)decodePrinterParam(ReadTableParam(2, 1, 55)); }
            set { WriteTableParam(2, 1, 55, encodeIntByte(value)); }
        }

        protected bool PrinterTypeMode
        {
            get { return decodePrinterParamOrDefault(2, ReadTableParam(2, 1, 56)) == 3; }
            set { WriteTableParam(2, 1, 56, encodeIntByte(value ? (byte)3 : (byte)2)); }
        }

        /// <summary>
        /// Межстрочный интервал
        /// </summary>
        protected Byte PrinterDensity
        {
            get { return (Byte)decodePrinterParam(ReadTableParam(2, 1, 66)); }
            set { WriteTableParam(2, 1, 66, encodeIntByte(value)); }
        }

        /// <summary>
        /// Межсимвольный интервал (расстояние между печатаемыми символами) 
        /// </summary>
        protected Byte PrinterDistanceText
        {
            get { return (Byte)decodePrinterParam(ReadTableParam(2, 1, 67)); }
            set { WriteTableParam(2, 1, 67, encodeIntByte(value)); }
        }

        public bool IsBufferPrint
        {
            get { return !IsPrinterError && !NeedReport; }
        }

        /// <summary>
        /// Аппаратная ошибка принтера
        /// </summary>
        public bool IsPrinterError
        {
            get
            {
                return !IsConnected || !IsPaperPresent || IsFlapOpenError || IsMechMalfunction || IsCutError
                || IsSensorMalfunction;
            }
        }

        /// <summary>
        /// Необходимо печатать Z-Report
        /// </summary>
        public bool NeedReport
        {
            get { return false; }
        }

        public bool IsConnected
        {
            get { return Porta != null; }
        }

        public bool IsPaperPresent
        {
            get { return !IsPaperOut; }
        }

        /// <summary>
        /// Кожух принтера не закрыт
        /// </summary>
        public bool IsFlapOpenError
        {
            get { return false; }
        }

        /// <summary>
        /// Ошибка: Механический сбой
        /// </summary>
        public bool IsMechMalfunction
        {
            get { return false; }
        }

        /// <summary>
        /// Ошибка отрезчика
        /// </summary>
        public bool IsCutError
        {
            get { return Porta != null && Porta.CutError; }
        }

        /// <summary>
        /// Ошибка датчиков принтера
        /// </summary>
        public bool IsSensorMalfunction
        {
            get { return false; }
        }

        public bool IsPaperOut
        {
            get { return Porta != null && Porta.PaperOut; }
        }

        public bool IsPaperNearEnd
        {
            get { return Porta != null && Porta.PaperNearEnd; }
        }

        /// <summary>
        /// Ошибка крипто-транзакции
        /// </summary>
        public bool IsCribbageError
        {
            get { return false; }
        }

        /// <summary>
        /// Ошибка открытия денежного ящика
        /// </summary>
        public bool IsCachDrawerError
        {
            get { return false; }
        }

        public bool IsSbtAbsence
        {
            get { return true; }
        }

        #endregion


        #region Методы печати ШТРИХ-М

        public IPrinterFontInfo FontParameters(PrinterFont shrFont)
        {
            int charInLineNominal = _printerWidth / _textLength;
            int charInLine = charInLineNominal * _textLength;

            int textLengthDouble = _textLength / 2;
            int charInLineDouble = _printerWidth / textLengthDouble;
            int charInLineDoubleLine = charInLineDouble * textLengthDouble;

            int colLine = 10;
            switch (shrFont)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    return new PrinterFontInfo((ushort)charInLine, (byte)charInLineNominal, (byte)colLine);
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    return new PrinterFontInfo((ushort)charInLineDoubleLine, (byte)charInLineDouble, (byte)colLine);
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    return new PrinterFontInfo((ushort)charInLineDoubleLine, (byte)charInLineDouble, (byte)colLine);

                default:
                    return new PrinterFontInfo((ushort)charInLine, (byte)charInLineNominal, (byte)colLine);
            }
        }

        public void SetPrinterFont(PrinterFont shrFont, string parameter)
        {
            switch (shrFont)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    this.PrintDeviceLine(parameter.CutStrLine(FontParameters(PrinterFont.Regular).CharInLine, string.Empty));
                    break;
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    this.PrintDeviceLineDouble(
                                            parameter.CutStrLine(FontParameters(PrinterFont.DoubleWidth)
                                                                                 .CharInLine, string.Empty));
                    break;
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    this.PrintDeviceLineBold(parameter.CutStrLine(FontParameters(PrinterFont.Bold)
                                                                                        .CharInLine, string.Empty));
                    break;

                default:
                    this.PrintDeviceLine(parameter.CutStrLine(FontParameters(PrinterFont.Regular).CharInLine, string.Empty));
                    break;
            }
        }

        public void NextLine(byte lines)
        {
            LinesFeed(lines);
        }

        public void SetInterlineSpacing(Byte val)
        {
        }

        public void CutPaper(CutType cutType)
        {
            switch (cutType)
            {
                case CutType.Full:
                    {
                        Cut(0);
                        break;
                    }
                case CutType.Partial:
                    {
                        Cut(1);
                        break;
                    }
                default:
                    throw new NotSupportedException();
            }
        }

        public void LineFeedAndPaperCutting(CutType cutType)
        {
            byte lines = 12;

            if (_rollMode)
            {
                lines = (byte)(lines - 3);
            }

            if (_bufferMode)
            {
                lines -= 3;
            }

            NextLine(lines);
            CutPaper(cutType);
        }

        public int GetPrinterWidth()
        {
            return _printerWidth;
        }

        public void SetLogoLine(short lineNumber, byte[] line)
        {
            _logoLines[lineNumber] = line;
        }

        /// <summary>
        /// Печатать логотип из загруженных линий
        /// </summary>
        public void PrintLogo(short firstLine, short lastLine)
        {
            var image = new RasterImage(500, GetPrinterWidth(), new RasterConverter());
            int padding = GetPadding(GetPrinterWidth(), _logoLines[firstLine].Length);

            for (short index = firstLine; index <= lastLine; index++)
            {
                byte[] line = _logoLines[index];
                if (padding > 0)
                {
                    Array.Resize(ref line, padding + line.Length);
                }
                image.Add(line);
            }

            PrintRaster(image);
        }

        private int GetPadding(int width, int length)
        {
            if (width > length)
            {
                return (width - length) / 32;
            }
            return 0;
        }

        public bool CanPrintGraphics
        {
            get { return true; }
        }

        public bool CanPrintQR()
        {
            return false;
        }

        public void PrintQR(string msg, QRSizeEnum size)
        {
            throw new InvalidOperationException(db.Resource.DeviceTypeNotSupport);
        }

        /// <summary>
        /// Печать 2D
        /// </summary>
        /// <param name="bmp"> </param>
        public void PrintBarcode2D(Bitmap bmp)
        {
            var image = new RasterImage(500, GetPrinterWidth(), new RasterConverter());
            image.Add(bmp, true);
            PrintRaster(image);
        }

        private void PrintRaster(RasterImage image)
        {
            int maxRepeat = 39;
            RunPrinterAction(() =>
            {
                foreach (var block in image.Blocks)
                {
                    var lines = block.Lines.ToArray();
                    for (int index = 0; index < lines.Length; index++)
                    {
                        var line = lines[index];
                        int repeat = 1;
                        for (int next = index + 1; next < lines.Length; next++)
                        {
                            if (!IsSameLine(line.Data, lines[next].Data))
                            {
                                break;
                            }
                            repeat++;
                        }

                        int rest = repeat % maxRepeat;
                        int parts = repeat / maxRepeat + (rest == 0 ? 0 : 1);
                        for (int part = 0; part < parts; part++)
                        {
                            if (part == parts - 1)
                            {
                                PrintRasterLine(line.Data, rest == 0 ? maxRepeat : rest);
                            }
                            else
                            {
                                PrintRasterLine(line.Data, maxRepeat);
                            }
                        }

                        index += repeat - 1;
                    }
                }
            });
        }

        private bool IsSameLine(byte[] first, byte[] second)
        {
            if (first.Length != second.Length)
            {
                return false;
            }

            for (int index = 0; index < first.Length; index++)
            {
                if (first[index] != second[index])
                {
                    return false;
                }
            }
            return true;
        }

        private void PrintRasterLine(byte[] line, int count = 1)
        {
            byte mode = 1;
            ushort offset = 0;
            Exchange(Porta.BuildFrame(NewPackage()
                            .concat((byte)0x8E)
                            .concat(mode)
                            .concat(count, 2)
                            .concat(offset, 2)
                            .concat(line.Reverse().ToArray())
                            .concat()));
        }

        private void PrintGraphicsLines(byte lines)
        {
            byte mode = 1;
            int offset = 0;
            Exchange(Porta.BuildFrame(NewPackage()
                            .concat((byte)0x8D)
                            .concat(mode)
                            .concat(lines, 1)
                            .concat(offset, 2)
                            .concat()));
        }

        /// <summary>
        /// Статус устройства
        /// </summary>
        private byte Status()
        {
            return Exchange(Porta.BuildFrame(NewPackage().concat((byte)0x9E).concat()))[2];
        }

        private void WriteRawData(byte[] data)
        {
            Exchange(Porta.BuildFrame(NewPackage().concat((byte)0x8B).concat(data).concat()));
        }

        private void SetPrintMode(int mode)
        {
            Exchange(Porta.BuildFrame(NewPackage().concat((byte)0x8A).concat(mode, 1).concat()));
        }

        public void PrintBarcode(byte[] data)
        {
            string text = BarcodeData.ToText(data);
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.EAN_13,
                Options = new EncodingOptions { Height = 1, Width = GetPrinterWidth() / 2 }
            };
            Bitmap bmp = writer.Write(text);
            var image = new RasterImage(60, GetPrinterWidth(), new RasterConverter());
            image.Add(bmp, true);

            RunPrinterAction(() => PrintRasterLine(image.Blocks[0].Lines[0].Data, 35));
            PrintDeviceLineSerial(text.CutStrLine(_textLength, ' '));
        }

        public byte GetPrinterModel()
        {
            return 4;
        }

        public void Dispose()
        {
            if (Porta == null)
            {
                return;
            }
            Porta.Dispose();
        }

        protected void RunPrinterAction(Action action)
        {
            try
            {
                WaitForReady();
                this.ExecuteCommand((byte)4);
                action();
            }
            finally
            {
                WaitForReady();
            }
        }

        public void Initialize()
        {
            RunPrinterAction(SetupPrinter);

            _textLength = !_is58 ? PrinterTextLength : (int)((decimal)PrinterTextLength / 80m * 58m);
            _printerWidth = !_is58 ? PrinterWidth : (int)((decimal)PrinterWidth / 80m * 58m);

            if (_textLength < Fptr15pTextLineInByte)
            {
                throw new PrinterException(string.Format(StringTable.Get("", 63715), _textLength, Fptr15pTextLineInByte));
            }

            ReadDeviceInfo();
            this.LoadGraphicsByLine((ushort)0, 200);
        }

        protected void PrintDeviceLine(string strLine)
        {
            PrintDeviceLineSerial(strLine);
        }

        protected void PrintDeviceLineDouble(string strLine)
        {
            PrintDeviceLineSerial(this.ToWideText(strLine));
        }

        protected void PrintDeviceLineBold(string strLine)
        {
            PrintDeviceLineSerial(this.ToWideText(strLine));
        }

        protected void PrintDeviceLineSerial(string strLine)
        {
            Exchange(Porta.BuildFrame(NewPackage().concat((byte)0x4C).concat(Porta.GetBytes(strLine)).concat()));
        }

        protected void Cut(byte mode)
        {
            Exchange(Porta.BuildFrame(NewPackage().concat((byte)0x75).concat(mode).concat()));
        }

        protected void LinesFeed(int count)
        {
            for (int index = 0; index < count; index++)
            {
                string line = StringTable.Get("", 59337);
                PrintDeviceLineSerial(line);
            }
        }

        protected byte[] ReadTableParam(byte table, ushort row, byte field)
        {
            byte[] rowBytes = BitConverter.GetBytes(row);
            if (BitConverter.IsLittleEndian)
            {
                rowBytes = rowBytes.Reverse().ToArray();
            }

            return Exchange(Porta.BuildFrame(NewPackage()
                            .concat((byte)0x46)
                            .concat(table)
                            .concat(rowBytes)
                            .concat(field)
                            .concat())).Skip(2).ToArray();
        }

        protected void WriteTableParam(byte table, ushort row, byte field, params byte[] value)
        {
            byte[] rowBytes = BitConverter.GetBytes(row);
            if (BitConverter.IsLittleEndian)
            {
                rowBytes = rowBytes.Reverse().ToArray();
            }

            Exchange(Porta.BuildFrame(NewPackage()
                            .concat((byte)0x50)
                            .concat(table)
                            .concat(rowBytes)
                            .concat(field)
                            .concat(value)
                            .concat()));
        }

        protected byte[] ReadPrinterParam(byte group, byte index, byte field)
        {
            return Exchange(Porta.BuildFrame(NewPackage()
                            .concat((byte)0x91)
                            .concat(group)
                            .concat(index)
                            .concat(field)
                            .concat())).Skip(2).ToArray();
        }

        protected DeviceInfo ReadDeviceInfo()
        {
            byte[] request = Porta.BuildFrame(NewPackage().concat((byte)0xA5).concat());
            var reader = new PackageReader(Porta, request);
            reader.ReadByte();

            var info = new DeviceInfo();
            info.Version = reader.ReadByte();
            info.DeviceType = (PrinterDeviceType)reader.ReadByte();
            info.DeviceSubType = (PrinterDeviceSubType)reader.ReadByte();
            info.Model = reader.ReadWord((byte)2);
            info.Serial = reader.ReadBytes(5);
            info.Name = reader.ReadString();
            return info;
        }

        private byte[] encodeIntByte(byte value)
        {
            return new PackageBuilder(Porta).concat(value, 1).concat();
        }

        private int decodePrinterParam(params byte[] data)
        {
            return int.Parse(string.Join(string.Empty, data.Select(b => b.ToString(StringTable.Get("", 57354)))));
        }

        private int decodePrinterParamOrDefault(int defaultValue, params byte[] data)
        {
            try
            {
                return int.Parse(string.Join(string.Empty, data.Select(b => b.ToString(StringTable.Get("", 57354)))));
            }
            catch (Exception)
            {
                Log.Warning(StringTable.Get("", 58943));
                return defaultValue;
            }
        }

        public void OpenCashDrawer()
        {
        }

        private void SetupPrinter()
        {
            PrinterDensity = 0;
            PrinterFlagsB = 63;
            _rollMode = PrinterTypeMode;
            _bufferMode = PrintBuffer;
        }

        #endregion

    }
}
