using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.Helpers;
using DradaRex.Utils;
using DradaRex.Utils.Cache;

// ReSharper disable once CheckNamespace
namespace DradaRex.PrintModule.Devices
{
    internal class AJours15BarcodeGenerator : BarcodeGenerator, IDisposable, IPrinterDevice
    {
        private readonly PrimModelEnum _model;
        private readonly byte[][] _graphicData;

        private IPrinterPort _port;
        private ExpiringObject<Ajrp50PrinterPort> _60v2Port;
        private ExpiringObject<Ajrp12000PrinterPort> _115v1PrinterPort;
        private ExpiringObject<Ajrp63PrinterPort> _kscx011pprinterPort;
        private ExpiringObject<Ajrp42PrinterPort> _launcherPort;

        public AJours15BarcodeGenerator(IPrinterPort portClass, PrimModelEnum model)
        {
            _model = model;

            Port = portClass;

            _60v2Port = new ExpiringObject<Ajrp50PrinterPort>(500, Create60v2PrinterPort, false);
            _115v1PrinterPort = new ExpiringObject<Ajrp12000PrinterPort>(500, Create115v1PrinterPort, false);
            _kscx011pprinterPort = new ExpiringObject<Ajrp63PrinterPort>(500, Createkscx011eprinterPort, false);
            _launcherPort = new ExpiringObject<Ajrp42PrinterPort>(500, CreateLauncherPort, false);

            _graphicData = new byte[1199][];
        }

        /// <summary>
        /// Тихое закрытие клиента, соединение со сбоем связи не пытаемся закрыть по нормальному
        /// </summary>
        public void CloseWithAutoStart()
        {
            try
            {
                if (!Port.GetState().InConnectionFail)
                    Port.Close();
            }
            catch (Exception)
            {
                Port.Close();
            }
        }

        protected IPrinterPort Port
        {
            get { return _port; }
            set { _port = value; }
        }

        protected ExpiringObject<Ajrp50PrinterPort> Port60V2
        {
            get { return _60v2Port; }
            set { _60v2Port = value; }
        }

        protected ExpiringObject<Ajrp12000PrinterPort> Port115V1
        {
            get { return _115v1PrinterPort; }
            set { _115v1PrinterPort = value; }
        }

        protected ExpiringObject<Ajrp63PrinterPort> Portkscx011p
        {
            get { return _kscx011pprinterPort; }
            set { _kscx011pprinterPort = value; }
        }

        protected ExpiringObject<Ajrp42PrinterPort> PortLauncher
        {
            get { return _launcherPort; }
            set { _launcherPort = value; }
        }

        protected Ajrp50PrinterPort PrimPortV2 { get { return _60v2Port.Value; } }
        protected Ajrp12000PrinterPort PrimPort115V1 { get { return _115v1PrinterPort.Value; } }
        protected Ajrp63PrinterPort PrimPortkscx011p { get { return _kscx011pprinterPort.Value; } }
        protected Ajrp42PrinterPort PrimPortLauncher { get { return _launcherPort.Value; } }
        // ReSharper restore InconsistentNaming

        public bool Available
        {
            get { return Port != null && !Port.GetState().InConnectionFail; }
        }

        public bool IsOnline
        {
            get { return Port != null && Port.GetState().IsPrinterOnline; }
        }

        public bool IsOffline
        {
            get { return Port != null && !Port.GetState().IsPrinterOnline; }
        }

        public bool IsReady
        {
            get { return !Blocked && !IsPaperEnd && Available; }
        }

        public bool Blocked
        {
            get
            {
                return !PortsAvailable || !IsMechanismOk || IsPaperEnding || IsPaperEndIgnored || IsCoverOpen ||
                       IsErrorDetectedIgnored || IsOffline || !IsOnline;
            }
        }

        public bool IsPaperEnd
        {
            get { return false; }
        }

        public bool PortsAvailable
        {
            get
            {
                return PrimPortV2 != null && PrimPort115V1 != null && PrimPortkscx011p != null && PrimPortLauncher != null;
            }
        }

        public bool IsMechanismOk
        {
            get { return !IsMechanismError; }
        }

        public bool IsPaperEnding
        {
            get { return Port != null && Port.GetState().IsPaperEnding; }
        }

        public bool IsCoverOpen
        {
            get { return Port != null && Port.GetState().IsCoverOpen; }
        }

        public bool IsPaperEndIgnored
        {
            get { return IsPaperEnding; }
        }

        public bool IsErrorDetectedIgnored
        {
            get { return Port != null && Port.GetState().IsPrintialError; }
        }

        public bool IsMechanismError
        {
            get { return Port != null && Port.GetState().IsMechanismError; }
        }

        public bool IsErrorDetected
        {
            get { return Port != null && Port.GetState().IsError; }
        }

        public bool IsError
        {
            get { return Port != null && !Port.GetState().IsConsistent; }
        }

        public bool CanReset
        {
            get { return false; }
        }
        public bool CanReport
        {
            get { return true; }
        }

        public PrinterFontMetrics GetFontMetrics(PrinterFont font)
        {
            var printerWidth = _model == PrimModelEnum.K57
                ? (ushort)432
                : (ushort)480;
            ushort width;
            byte symbolWidth;
            byte symbolHeight = 24;
            switch (font)
            {
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    width = printerWidth;
                    symbolWidth = (byte)(12 * 2);
                    symbolHeight = (byte)(24 * 2);
                    break;
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    width = printerWidth;
                    symbolWidth = (byte)(12 * 2);
                    break;
                default:
                    width = printerWidth;
                    symbolWidth = 12;
                    break;
            }
            return new Ajrp50PrinterFontMetrics(width, symbolWidth, symbolHeight);
        }

        public void WriteText(PrinterFont font, string textToPrint)
        {
            switch (font)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    Port.WriteText(false, false, false, false, false);
                    Port.WriteText(textToPrint);
                    Port.SwitchToNextLine();
                    break;
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    Port.WriteText(false, false, true, true, false);
                    Port.WriteText(textToPrint);
                    Port.SwitchToNextLine();
                    Port.WriteText(false, false, false, false, false);
                    break;
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    Port.WriteText(false, false, false, true, false);
                    Port.WriteText(textToPrint);
                    Port.SwitchToNextLine();
                    Port.WriteText(false, false, false, false, false);
                    break;
                default:
                    Port.WriteText(false, false, false, false, false);
                    Port.WriteText(textToPrint);
                    Port.SwitchToNextLine();
                    break;
            }
        }

        public void FeedLines(byte linesCount)
        {
            Port.OutputLines(linesCount);
        }

        public void FeedWidth(byte width)
        {
            int d = width * 2;
            byte num1 = (byte)(d / 255);
            byte num2 = (byte)(d % 255);
            for (int i = 0; i < num1; i++)
                Port.WriteBytes((byte)0xFF);
            Port.WriteBytes(num2);
        }

        public void SetBarCodeHeight(BarcodeOption height)
        {
            switch (height)
            {
                case BarcodeOption.Primary:
                    Port.SendCommand(PrinterCommand.BarcodeHeight1, (byte)0);
                    return;

                case BarcodeOption.Secondary:
                    Port.SendCommand(PrinterCommand.BarcodeHeight2, (byte)0);
                    return;

                default:
                    throw new NotSupportedException();
            }
        }

        public void SetBarCodeProperty(BarcodeOption code)
        {
            switch (code)
            {
                case BarcodeOption.Primary:
                    Port.SendCommand(PrinterCommand.BarcodeProperty1, (byte)0);
                    return;
                case BarcodeOption.Secondary:
                    Port.SendCommand(PrinterCommand.BarcodeProperty2, (byte)0);
                    return;

                default:
                    throw new NotSupportedException();
            }
        }

        public bool DefineImageBufferAvailable
        {
            get { return true; }
        }

        public int GetAvailableStackCapacity()
        {
            return 64;
        }

        public void WriteGraphicData(short lineNumber, byte[] data)
        {
            _graphicData[lineNumber - 1] = data;
        }

        public virtual void SetImageFromBuffer(short firstLineNumber, short lastLineNumber)
        {
            byte[][] array = _graphicData.Skip(firstLineNumber - 1).Take(lastLineNumber - firstLineNumber + 1).ToArray();
            int num = array.Max(bytes => bytes.Length) * 8;
            int num2 = array.Length;
            Port.SendControl(ControlCode.BeginGraphics);
            int num3 = 3;
            int num4 = 8 * num3;
            int num5 = num2 % num4 == 0 ? num2 / num4 : num2 / num4 + 1;
            var array2 = new bool[num];
            int num6 = 0;
            while (num6 < num5)
            {
                List<bool[]> list =
                    array.UncompressBytes(num, num2).Skip(num6 * num4).Take(num4).ToList();
                int num7 = num4 - list.Count;
                for (int i = 0; i < num7; i++)
                    list.Add(array2);
                List<IGrouping<int, bool[]>> list2 = list
                    .Select((data, i) => new
                    {
                        img = data,
                        idx = i / 8
                    }).GroupBy(x => x.idx, x => x.img).ToList();
                var list3 = new List<byte>(num * num3);
                for (int i = 0; i < num; i++)
                {
                    foreach (IGrouping<int, bool[]> grouping in list2)
                    {
                        int num9 = 0;
                        byte b = 0;
                        foreach (bool[] array3 in grouping)
                        {
                            if (i < array3.Length)
                            {
                                if (array3[i])
                                    b |= (byte)(1 << (7 - num9));
                                num9++;
                            }
                        }
                        list3.Add(b);
                    }
                }
                Port.SendData(DataKind.GraphicLine, list3.ToArray());
                Port.SwitchToNextLine();
                num6++;
            }
            Port.SendByteData((byte)0);
            Port.SendControl(ControlCode.PrintBuffer);
        }

        public void CreateImageFromDbmp(System.Drawing.Bitmap sketch)
        {
            var imageConverter = new ImageConverter(sketch.Height, Math.Min(sketch.Width, GetAvailableStackCapacity()), new OrderedDitheringDiffusion());
            imageConverter.Convert(sketch, false);
            foreach (BlackRow blackRow in imageConverter.BlackRows)
            {
                foreach (BlackPixelsInColumn blackPixelsInColumn in blackRow.Pixels)
                    WriteGraphicData(blackPixelsInColumn.Column, blackPixelsInColumn.Data);
            }
            SetImageFromBuffer(1, (short)sketch.Height);
        }

        public void PrintAndFeedToCutter(byte[] s)
        {
            Port.SendControl((ControlCode)49);
            Port.SendByteData(s);
            Port.SendControl(ControlCode.PrintBuffer);
        }

        public void PresentReceipt() { }

        public byte GetMaxBarCodeWidthScale()
        {
            return 4;
        }

        public void Dispose()
        {
            if (Port == null)
                return;
            try
            {
                if (!Port.GetState().InConnectionFail)
                {
                    Port.Dispose();
                    return;
                }
                Port.StopAutoClose();
            }
            catch (Exception)
            {
            }
            Port.Dispose();
        }

        protected virtual Ajrp50PrinterPort Create60v2PrinterPort()
        {
            try
            {
                return Port.Create60v2Port();
            }
            catch (Exception ex)
            {
                string message = @"Невозможно открыть 60v2 порт принтера.";
                Log.Error(message);
                Log.Error(ex);
                return null;
            }
        }

        protected virtual Ajrp12000PrinterPort Create115v1PrinterPort()
        {
            try
            {
                return Port.Create115v1Port();
            }
            catch (Exception ex)
            {
                string message = @"Невозможно открыть 115v1 порт принтера.";
                Log.Error(message);
                Log.Error(ex);
                return null;
            }
        }

        private Ajrp63PrinterPort Createkscx011eprinterPort()
        {
            try
            {
                return Port.Createkscx011pPort();
            }
            catch (Exception ex)
            {
                string message = @"Невозможно открыть kscx011e порт принтера.";
                Log.Error(message);
                Log.Error(ex);
                return null;
            }
        }

        private Ajrp42PrinterPort CreateLauncherPort()
        {
            try
            {
                return Port.CreateLauncherPort();
            }
            catch (Exception ex)
            {
                string message = @"Невозможно открыть Launcher порт принтера.";
                Log.Error(message);
                Log.Error(ex);
                return null;
            }
        }

        public void BlackoutAndWhiteout()
        {
            if (!Port.GetState().InConnectionFail)
                Port.SendRequestCommand();
            Port.SetTextPosition((byte)0, (byte)0);
            Port.SetFont((byte)0);
            Port.SendByteData((ushort)16);
            Port.SendByteData((byte)0);
            Port.SendControl(ControlCode.PrintBuffer);
            Port.SendControl(PaperAction.Cut);
        }

        public bool CancelAvailable()
        {
            return true;
        }

        public void PrintHRI(string hriText, QRSizeEnum size)
        {
            Port.SendControl((ControlCode)49);
            Port.WriteBarcode(hriText, (byte)50, GetQRSquareSize(size));
            Port.SendControl(ControlCode.PrintBuffer);
        }

        private byte GetQRSquareSize(QRSizeEnum size)
        {
            switch (size)
            {
                case QRSizeEnum.Small:
                    return 2;
                case QRSizeEnum.Medium:
                    return 3;
                case QRSizeEnum.Large:
                    return 4;
                case QRSizeEnum.XLarge:
                    return 5;
                default:
                    return 5;
            }
        }
    }
}
