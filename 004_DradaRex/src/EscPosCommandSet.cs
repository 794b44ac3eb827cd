using System;
using System.Collections;
using System.Linq;

internal partial class EscPosCommandSet : IDisposable
{
    private PrinterPortBase port;
    private System.Text.Encoding encoding;
    private EscPosCodeTable codePage;

    public EscPosCommandSet(PrinterPortBase printerPort)
    {
        Port = printerPort;
        this.SetCodePage(EscPosCodeTable.vnebhq);
    }

    protected PrinterPortBase Port
    {
        get { return port; }
        set { port = value; }
    }

    protected System.Text.Encoding Encoding
    {
        get { return encoding; }
        set { encoding = value; }
    }

    public EscPosCodeTable CodePage
    {
        get { return codePage; }
        protected set { codePage = value; }
    }

    public void SetCodePage(EscPosCodeTable value)
    {
        CodePage = value;
        Encoding = EscPosCodeTableEncoding.popwqr(CodePage);
    }

    public void SendDle()
    {
        Port.ruvdxi(new byte[] { 16, }); // DLE
    }

    public void LegacyCut()
    {
        Port.ruvdxi(new byte[] { 27, 105, }); // ESC i
    }

    public void LegacyPartialCut()
    {
        Port.ruvdxi(new byte[] { 27, 109, }); // ESC m
    }

    public void Beep()
    {
        Port.ruvdxi(new byte[] { 27, 0x7, }); // ESC BEL
    }

    public void Initialize()
    {
        Port.ruvdxi(new byte[] { 27, 64, }); // ESC @
    }

    public void SelectPaperSensorStop(bool enabled)
    {
        byte[] command = new byte[] { 27, 99, 0x34, 0x00 }; // ESC c 0x34
        command[3] = enabled ? (byte)(1) : (byte)(0);
        Port.ruvdxi(command);
    }

    public void SetPanelButtons(bool enabled)
    {
        byte[] command = new byte[] { 27, 99, 0x35, 0x00 }; // ESC c 0x35
        command[3] = enabled ? (byte)(1) : (byte)(0);
        Port.ruvdxi(command);
    }

    public void Pulse(CashDrawerPin pin, ushort onTime, ushort offTime) // ESC p
    {
        byte pinByte = (byte)pin;

        int onTicks = onTime / 2;
        var onByte = (byte)((onTicks > byte.MaxValue) ? byte.MaxValue : onTicks);

        int offTicks = offTime / 2;
        var offByte = (byte)((offTicks > byte.MaxValue) ? byte.MaxValue : offTicks);

        Port.ruvdxi(new byte[] { 0x1B, 0x70, pinByte, onByte, offByte });
    }

    public void Cut(EscPosCutMode mode, byte feed = 0)
    {
        byte modeByte = (byte)mode;
        switch (modeByte)
        {
            case 0:
            case 1:
                {
                    Port.ruvdxi(new byte[] { 29, 86, modeByte });
                    return;
                }
            case 65:
            case 66:
                {
                    Port.ruvdxi(new byte[] { 29, 86, modeByte, feed });
                    return;
                }
        }
    }

    public void SendUsT()
    {
        Port.ruvdxi(new byte[] { 0x1F, 0x74, });
    }

    public void LineFeed()
    {
        Port.ruvdxi(new byte[] { 10, });
    }

    public void CarriageReturn()
    {
        Port.ruvdxi(new byte[] { 13, });
    }

    public void SendDc4(byte value)
    {
        Port.ruvdxi(new byte[] { 20, value, });
    }

    public void SendNak(byte value)
    {
        Port.ruvdxi(new byte[] { 21, value, });
    }

    public void SendSyn(byte value)
    {
        Port.ruvdxi(new byte[] { 22, value, });
    }

    public void SendEtb()
    {
        Port.ruvdxi(new byte[] { 23, });
    }

    public void SetDefaultLineSpacing()
    {
        Port.ruvdxi(new byte[] { 27, 50 });
    }

    public void SetLineSpacing(byte spacing)
    {
        Port.ruvdxi(new byte[] { 27, 51, spacing });
    }

    public void FeedDots(byte dots)
    {
        Port.ruvdxi(new byte[] { 27, 74, dots });
    }

    public void FeedLines(byte lines)
    {
        Port.ruvdxi(new byte[] { 27, 100, lines });
    }

    public void SetMotionUnits(byte horizontal, byte vertical)
    {
        Port.ruvdxi(new byte[] { 29, 80, horizontal, vertical });
    }

    public void HorizontalTab()
    {
        Port.ruvdxi(new byte[] { 9 });
    }

    public void SendEscDc4(byte value)
    {
        Port.ruvdxi(new byte[] { 27, 20, value });
    }

    public void SetAbsolutePosition(ushort position)
    {
        Port.ruvdxi(new byte[] { 27, 36, (byte)(position % 256), (byte)(position / 256) });
    }

    public void SetAlignment(EscPosAlignment alignment)
    {
        Port.ruvdxi(new byte[] { 27, 97, (byte)alignment });
    }

    public void SetLeftMargin(ushort margin)
    {
        Port.ruvdxi(new byte[] { 29, (byte)'L', (byte)(margin % 256), (byte)(margin / 256) });
    }

    public void SetPrintAreaWidth(ushort width)
    {
        Port.ruvdxi(new byte[] { 29, (byte)'W', (byte)(width % 256), (byte)(width / 256) });
    }

    public void SendDc2()
    {
        Port.ruvdxi(new byte[] { 18 });
    }

    public void SendDc3()
    {
        Port.ruvdxi(new byte[] { 19 });
    }

    public void SendEscSyn(bool enabled)
    {
        Port.ruvdxi(new byte[] { 27, 22, enabled ? (byte)(1) : (byte)(0) });
    }

    public void SetCharacterSpacing(byte spacing) // ESC SP
    {
        Port.ruvdxi(new byte[] { 27, 32, spacing });
    }

    public void SetPrintMode(
        bool fontB = false,
        bool emphasized = false,
        bool doubleHeight = false,
        bool doubleWidth = false,
        bool underline = false
    ) // ESC !
    {
        byte mode =
            BitArrayPacking.PackBitsToByte(new BitArray(
                new bool[]
                {
                    /*B1*/ fontB, false, false, /*B4*/emphasized, /*B5*/doubleHeight, /*B6*/doubleWidth, false, /*B8*/underline
                }
            ))
        ;

        Port.ruvdxi(new byte[] { 27, 33, mode });
    }

    public void SetUnderline(bool enabled) // ESC -
    {
        Port.ruvdxi(new byte[] { 27, 45, enabled ? (byte)(1) : (byte)(0) });
    }

    public void SetEmphasized(bool enabled) // ESC E
    {
        Port.ruvdxi(new byte[] { 27, 69, enabled ? (byte)(1) : (byte)(0) });
    }

    public void SetDoubleStrike(bool enabled) // ESC G
    {
        Port.ruvdxi(new byte[] { 27, 71, enabled ? (byte)(1) : (byte)(0) });
    }

    public void SetEscIMode(bool enabled) // ESC I
    {
        Port.ruvdxi(new byte[] { 27, 73, enabled ? (byte)(1) : (byte)(0) });
    }

    public void SelectCodeTable(EscPosCodeTable table) // ESC t
    {
        Port.ruvdxi(new byte[] { 27, 116, (byte)table });
    }

    public void SetCharacterSize(EscPosCharacterWidth width, EscPosCharacterHeight height) // GS !n
    {
        Port.ruvdxi(new byte[] { 29, 33, (byte)(((byte)(width) + (byte)(height))) });
    }

    public void SetReversePrinting(bool enabled)
    {
        Port.ruvdxi(new byte[] { 29, 66, enabled ? (byte)1 : (byte)0 });
    }

    public void SendUsEnq(EscPosUsEnqParameter value) // US ENQ
    {
        Port.ruvdxi(new byte[] { 31, 5, (byte)value });
    }

    public void PrintBitImage(EscPosBitImageMode mode, params byte[] data)
    {
        byte bytesPerColumn;

        switch ((int)mode)
        {
            case 0:
            case 1:
                bytesPerColumn = 1; break;
            case 32:
            case 33:
                bytesPerColumn = 3; break;
            default:
                throw new NotSupportedException();
        }

        int columns = data.Length / bytesPerColumn;

        Port.ruvdxi(new byte[] { 27, 42, (byte)mode, (byte)(columns % 256), (byte)(columns / 256) }.Concat(data).ToArray()); // ESC *
    }

    public void SendEscK(params byte[] data) // ESC K
    {
        Port.ruvdxi(new byte[] { 27, 75, (byte)(data.Length % 256), (byte)(data.Length / 256) }.Concat(data).ToArray());
    }

    public void SendEscY(params byte[] data) // ESC Y
    {
        Port.ruvdxi(new byte[] { 27, 89, (byte)(data.Length % 256), (byte)(data.Length / 256) }.Concat(data).ToArray());
    }

    public EscPosPeripheralStatus GetPeripheralStatus() // ESC u 0
    {
        BitArray status = Port.ahnhwo(new byte[] { 27, 117, 0 });

        if (status != null)
        {
            CheckBits(status, null, null, false, false, false, false, false, false);
            return new EscPosPeripheralStatus { wdkngj = status[0], wdkngk = status[1], };
        }
        else
        {
            return null;
        }
    }

    public EscPosPaperSensorStatus GetPaperSensorStatus() // ESC v
    {
        BitArray status = Port.ahnhwo(new byte[] { 27, 118 });

        if (status != null)
        {
            CheckBits(status, null, null, null, null, false, null, null, false);
            return new EscPosPaperSensorStatus
            {
                ujmbyd = status[0],
                ujmbye = status[1],
                ujmbyf = status[2],
                ujmbyg = status[3],
                ujmbyh = status[5],
                ujmbyi = status[6],
            };
        }
        else
        {
            return null;
        }
    }

    public EscPosPrinterStatus GetPrinterStatus() // DLE EOT
    {
        var status = QueryRealTimeStatus(EscPosRealTimeStatusRequest.pdkihu);

        if (status != null)
        {
            return new EscPosPrinterStatus
            {
                cfvobm = status[2],
                cfvobn = status[3],
            };
        }
        else
        {
            return null;
        }
    }

    public EscPosOfflineStatus GetOfflineStatus() // DLE EOT
    {
        var status = QueryRealTimeStatus(EscPosRealTimeStatusRequest.pdkihv);

        if (status != null)
        {
            return new EscPosOfflineStatus
            {
                mwbngg = status[2],
                mwbngh = status[3],
                mwbngi = status[5],
                mwbngj = status[6],
            };
        }
        else
        {
            return null;
        }
    }

    public EscPosErrorStatus GetErrorStatus() // DLE EOT
    {
        var status = QueryRealTimeStatus(EscPosRealTimeStatusRequest.pdkihw);

        if (status != null)
        {
            CheckBit(status, 2, false);
            return new EscPosErrorStatus
            {
                hqgkvs = status[3],
                hqgkvt = status[5],
                hqgkvu = status[6],
            };
        }
        else
        {
            return null;
        }
    }


    public EscPosRollPaperStatus GetRollPaperStatus() // DLE EOT
    {
        var status = QueryRealTimeStatus(EscPosRealTimeStatusRequest.pdkihx);

        if (status != null)
        {
            return new EscPosRollPaperStatus
            {
                arynbr = status[2] || status[3],
                arynbs = status[5] || status[6],
            };
        }
        else
        {
            return null;
        }
    }

    protected BitArray QueryRealTimeStatus(EscPosRealTimeStatusRequest request)
    {
        var status = Port.ahnhwo(new byte[] { 0x10 /*DLE*/, 4 /*EOT*/, (byte)request });

        if (status != null)
        {
            CheckBits(status, false, true, null, null, true, null, null, false);
            return status;
        }
        else
        {
            return null;
        }
    }

    protected static void CheckBits(BitArray bits, params bool?[] expected)
    {
        for (int i = 0; i < expected.Length; ++i)
        {
            var value = expected[i];
            if (value.HasValue)
            {
                CheckBit(bits, i, value.Value);
            }
        }
    }

    protected static void CheckBit(BitArray bits, int index, bool expected)
    {
        ValueCheck.CheckThat(bits[index]).EqualTo(expected).ypqhpq<DeviceExchangeException>
        (
            nmdmjt.edirin(vufscz.mxmigi("", 60748), index, expected ? vufscz.mxmigi("", 57905) : vufscz.mxmigi("", 61890)),
            null
        );
    }

    public void PrintBarcode(byte[] data)
    {
        Port.ruvdxi(new byte[]
        {
            0x1D, 0x68, 100,
            0x1D, 0x78, 20,
            0x1D, 0x77, 2,
            0x1D, 0x48 /*H*/, 0x02
        });
        var payload = BarcodeDigitEncoder.amc(data);
        payload = new byte[]
        {
            0x1D, 0x6B, 0x02
        }
        .Concat(payload).Concat(new byte[2]).ToArray();
        Port.ruvdxi(payload);
    }

    public void Write(string text)
    {
        this.Write(Encoding, text);
    }

    public void Write(EscPosCodeTable table, string text)
    {
        this.Write(EscPosCodeTableEncoding.app(table), text);
    }

    public void Write(int codePageNumber, string text)
    {
        this.Write(CodePageEncodingLookup.SharedInstance.GetEncodingByCodePage(codePageNumber), text);
    }

    protected void Write(System.Text.Encoding textEncoding, string text)
    {
        Port.ruvdxi(nmdmjt.edirin(text, textEncoding));
    }

    public void Dispose()
    {
        Port?.Dispose();
    }
}
