using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.Utils;
using DradaRex.Utils;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace DradaRex.PrintModule.Devices
{
    public class PrinterHandlerHelper
    {
        private Dictionary<PrinterFont, IPrinterFontInfo> m_FontInfos;
        private List<byte[]> m_QRCodes = null;
        private IPrinterBasic myPrinterDriver;
        private CutType myDefaultCutType;
        private bool myBlockSymbol;

        public PrinterHandlerHelper(IPrinterBasic driver)
        {
            myPrinterDriver = driver;
            myDefaultCutType = CutType.Full;
            m_FontInfos = new Dictionary<PrinterFont, IPrinterFontInfo>();
            m_QRCodes = new List<byte[]>();
        }

        public IPrinterBasic PrinterDriver
        {
            get { return myPrinterDriver; }
            protected set { myPrinterDriver = value; }
        }

        public CutType DefaultCutType
        {
            get { return myDefaultCutType; }
            protected set { myDefaultCutType = value; }
        }

        public bool HasQRCode
        {
            get { return PrinterDriver.CanPrintBarCode; }
        }

        public bool Is2Width
        {
            get { return PrinterDriver.Can2Width; }
        }

        public bool CanBold
        {
            get { return PrinterDriver.CanBold; }
        }

        public bool CanUseFonts2to7
        {
            get { return PrinterDriver.CanUseFonts2to7; }
        }

        public bool CanBeep
        {
            get { return PrinterDriver.CanBeep; }
        }

        public bool CanCut
        {
            get { return PrinterDriver.CanCut; }
        }

        public bool CanCashDrawer
        {
            get { return PrinterDriver.CanCashDrawer; }
        }

        public bool CanDirectIo
        {
            get { return PrinterDriver.CanDirectIo; }
        }

        public bool CanCapYellow
        {
            get { return PrinterDriver.CanCapYellow; }
        }

        public bool CanCapPrinterDataTransfer
        {
            get { return PrinterDriver.CanCapPrinterDataTransfer; }
        }

        public bool HasLastPaper
        {
            get { return PrinterDriver.HasLastPaper; }
        }

        public bool IsReciPaperHandlable
        {
            get { return PrinterDriver.IsReciPaperHandlable; }
        }

        internal void Print()
        {
            PrinterDriver.Print();
        }

        public bool BlockSymbol
        {
            get { return myBlockSymbol; }
            set { myBlockSymbol = value; }
        }

        public bool IsInFeedView
        {
            get { return PrinterDriver.IsInFeedView; }
        }

        public bool IsHeadUplifted
        {
            get { return PrinterDriver.IsHeadUplifted; }
        }

        public bool CanCapPaletteGraphics
        {
            get { return PrinterDriver.CanCapPaletteGraphics; }
        }

        public IPrinterFontInfo GetFontInfo(PrinterFont font)
        {
            if (!m_FontInfos.ContainsKey(font))
            {
                m_FontInfos.Add(font, PrinterDriver.GetFontInfo(font));
            }
            return m_FontInfos[font];
        }

        public void WriteLine(PrinterFont font, string text)
        {
            string escapedString = text.Replace(PaperTextExtension.LF_2WLF, PaperTextExtension.LF);

            string[] escapedSendMsgs = escapedString.Split(new[] { PaperTextExtension.LF }, StringSplitOptions.None);

            byte maxFontTextLine = PrinterDriver.GetFontInfo(font).CharLength;

            List<string> sendMsgs = new List<string>();

            for (int i = 0; i < escapedSendMsgs.Length; i++)
            {
                var remake = escapedSendMsgs[i].SplitToByLength((int)maxFontTextLine, PaperTextExtension.LF, new char[] { ' ', ',', '.', '-' }).SplitLines();
                remake = remake.SelectMany(x => x.SplitToByLength((int)maxFontTextLine)).ToArray();

                if (remake.Length > 1)
                {
                    ///줄바꿈이 될경우 문후텍스트를 trim처리한다.
                    remake = remake.Select(x => x.Trim()).Where(x => x.IsNotEmpty()).ToArray();
                }

                sendMsgs.AddRange(remake);
            }

            foreach (var sendMsg in sendMsgs)
            {
                /// 가끔 낱개 글자로 넘어오는 리턴을 보내기위해 path를 추가한다.
                PrinterDriver.WriteLine(font, sendMsg.IsNullOrEmpty() ? "~" : sendMsg);
            }
        }

        public void RotationPrint(byte on_off)
        {
            PrinterDriver.RotationPrint(on_off);
        }

        public void Underline(byte underline)
        {
            PrinterDriver.Underline(underline);
        }

        public void CutPaper(CutType type)
        {
            BlockSymbol = false;
            if (type == CutType.None)
            {
                return;
            }
            PrinterDriver.CutPaper(type);
        }

        public void FeedAndCutPaper()
        {
            FeedAndCutPaper(DefaultCutType);
        }

        public void FeedAndCutPaper(CutType type)
        {
            BlockSymbol = false;
            if (type == CutType.None)
            {
                return;
            }
            PrinterDriver.FeedAndCutPaper(type);
        }

        public int GetValueHorizontalSize()
        {
            return PrinterDriver.GetValueHorizontalSize();
        }

        public void SendDeviceBuffer(short deviceIndex, byte[] buf)
        {
            PrinterDriver.SendDeviceBuffer(deviceIndex, buf);
        }

        public void SetMotorDuration(short motorIndex, short duration)
        {
            PrinterDriver.SetMotorDuration(motorIndex, duration);
        }

        public void BeepToBct()
        {
            if (!(PrinterDriver is PrinterStarSoap)) return;
            ((PrinterStarSoap)PrinterDriver).BeepToBct();
        }

        public void DirectIo(byte[] data)
        {
            PrinterDriver.DirectIo(data);
        }

        public void SendDeviceBuffers(short count, byte[] buf)
        {
            var printerStarSoap = PrinterDriver as PrinterStarSoap;
            if (printerStarSoap != null)
            {
                printerStarSoap.SendDeviceBuffers(count, buf);
                return;
            }
            for (short i = 0; i < count; i++)
            {
                SendDeviceBuffer((short)(i + 1), buf);
            }
            SetMotorDuration(1, count);
        }

        public void ResetParam()
        {
            PrinterDriver.ResetParam();
        }

        public byte GetValueVerticalSize()
        {
            return PrinterDriver.GetValueVerticalSize();
        }

        public void LoadImageToBank(Bitmap image)
        {
            int printWidth = PrinterDriver.GetValueHorizontalSize();

            var size = printWidth;
            if (image.Width > size)
            {
                var m_width = size;
                double h = (double)image.Height * (((double)m_width) / (double)image.Width);
                image = image.Resize(m_width, (int)h);
            }
            else if (this.PrinterDriver.CanCapPaletteGraphics)
            {
                image = image.Resize(new Size(size, image.Height));
            }
            try
            {
                PrinterDriver.LoadImageToBank(image);
            }
            catch (Exception ex)
            {
                Logging.WriteError("이미지를 불러오지 못했습니다.", ex);
            }
        }

        public void LoadQRCode(string message, QRSizeEnum size, ErrorCorrectionLevel errorCorrectionLevel = null)
        {
            try
            {
                if (PrinterDriver.UseDirectQrCode)
                {
                    PrinterDriver.LoadQRCode(message, size);
                    return;
                }
                else
                {
                    var pixWidth = Size2Width(size);

                    BarcodeWriter writer = new BarcodeWriter();
                    writer.Format = BarcodeFormat.QR_CODE;
                    writer.Options = new QrCodeEncodingOptions
                    {
                        ErrorCorrection = errorCorrectionLevel ?? ErrorCorrectionLevel.H,
                        Height = pixWidth,
                        Width = pixWidth,
                        Margin = 0,
                    };
                    Bitmap bit = writer.Write(message);
                    LoadImageToBank(bit);
                }
            }
            catch (Exception ex)
            {
                Logging.WriteError(ex);
                Logging.WriteError("qrcode 가 만들어지지 않았습니다. [ {0} ]", ex.Message);
            }
        }

        private int Size2Width(QRSizeEnum size)
        {
            switch (size)
            {
                case QRSizeEnum.Small:
                    return 102;

                case QRSizeEnum.Medium:
                    return 153;

                case QRSizeEnum.Large:
                    return 204;

                case QRSizeEnum.XLarge:
                    return 256;

                case QRSizeEnum.XXLarge:
                    return 512;

                default:
                    return 256;
            }
        }

        public void AddQRCodeTuple(byte index, byte[] qrCodes)
        {
            if (m_QRCodes == null)
            {
                m_QRCodes = new List<byte[]>();
            }

            if (m_QRCodes.ElementAtOrDefault(index) != null)
            {
                m_QRCodes.Clear();
            }

            m_QRCodes.Insert(index, qrCodes);
        }

        public bool HasQRCodes()
        {
            return m_QRCodes != null && m_QRCodes.Any();
        }

        public void LoadQRCode(QRSizeEnum size, ErrorCorrectionLevel errorCorrectionLevel = null)
        {
            var msg = GetStringQRCodes();
            LoadQRCode(msg, size, errorCorrectionLevel);
        }

        private string GetStringQRCodes()
        {
            if (!HasQRCodes()) return string.Empty;
            StringBuilder builder = new StringBuilder();
            foreach (var item in m_QRCodes)
            {
                builder.Append(System.Text.Encoding.UTF8.GetString(item, 0, item.Length));
            }
            return builder.ToString();
        }
    }
}
