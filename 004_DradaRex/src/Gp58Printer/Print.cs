using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Threading;

namespace Gp58Printer
{
    internal class Print : IDisposable
    {
        /// <param name="port">printer port (not null)</param>
        public Print(IPort port, string name)
        {
            this.Port = port;
            this.Name = name;
            this.Encoding = new PrinterEncoding();
        }

        protected IPort Port { get; private set; }

        protected string Name { get; private set; }

        protected Encoding Encoding { get; set; }

        public void Dispose()
        {
            if (this.Port == null)
                return;
            this.Port.Dispose();
        }

        #region TRy

        public PrinterStatus TRystatus()
        {
            return this.parsestatus<PrinterStatus>(this.Port.query(this.Name, 112, new string[0]));
        }

        public PrinterStatus TRyrefreshstatus()
        {
            this.Port.write(new Byte[] {
                27, 27
            });
            Thread.Sleep(500);
            Byte[] responses = this.Port.readAll();
            return this.parsestatus<PrinterStatus>(this.Port.query(responses));
        }

        public void TRyenquiry()
        {
            this.Port.write(new Byte[] {
                5
            });
        }

        private T parsestatus<T>(string[] fields, Action<string[], T> callback = null) where T : PrinterStatus, new()
        {
            T status = new T();
            status.Id = this.parseid(Concat.Hexbin(fields[0]));
            status.Mode = this.parsemode(Concat.Hexbin(fields[1]));
            status.Settings = this.parsesettings(Concat.Hexbin(fields[2]));
            status.Error = this.parseerrorcode(Concat.Hexbin(fields[3]));
            status.State = this.parsestate(Concat.Hexbin(fields[4]));
            this.checkerror(status.Error);
            if (callback != null)
                callback(fields, status);
            return status;
        }

        private RealtimeState parsestate(Byte[] value)
        {
            if (value.Length != 5)
                throw new NotSupportedException();
            RealtimeState state = new RealtimeState();
            state.Printer = this.parseprinter(value[0]);
            state.Offline = this.parseoffline(value[1]);
            state.Error = this.parseerror(value[2]);
            state.Paper = this.parsepaper(value[3]);
            state.Extended = this.parseextended(value[4]);
            return state;
        }

        private ExtendedState parseextended(Byte value)
        {
            BitArray bits = new BitArray(new Byte[] { value });
            ExtendedState state = new ExtendedState
            {
                Bit0 = bits[0],
                Bit1 = bits[1],
                Bit2 = bits[2],
                Bit3 = bits[3],
                Bit4 = bits[4],
                Bit5 = bits[5],
                Bit6 = bits[6],
                Bit7 = bits[7]
            };
            if (state.Bit0)
                throw new NotSupportedException();
            if (!state.Bit1)
                throw new NotSupportedException();
            if (!state.Bit2)
                throw new NotSupportedException();
            if (state.Bit3)
                throw new NotSupportedException();
            if (!state.Bit4)
                throw new NotSupportedException();
            if (state.Bit5)
                throw new NotSupportedException();
            if (state.Bit6)
                throw new NotSupportedException();
            if (state.Bit7)
                throw new NotSupportedException();
            return state;
        }

        private PaperState parsepaper(Byte value)
        {
            BitArray bits = new BitArray(new Byte[] { value });
            PaperState state = new PaperState
            {
                Bit0 = bits[0],
                Bit1 = bits[1],
                Bit2 = bits[2],
                Bit3 = bits[3],
                Bit4 = bits[4],
                Bit5 = bits[5],
                Bit6 = bits[6],
                Bit7 = bits[7]
            };
            if (state.Bit0)
                throw new NotSupportedException();
            if (!state.Bit1)
                throw new NotSupportedException();
            if (state.Bit2 != state.Bit3)
                throw new NotSupportedException();
            if (!state.Bit4)
                throw new NotSupportedException();
            if (state.Bit5 != state.Bit6)
                throw new NotSupportedException();
            if (state.Bit7)
                throw new NotSupportedException();
            return state;
        }

        private ErrorState parseerror(Byte value)
        {
            BitArray bits = new BitArray(new Byte[] { value });
            ErrorState state = new ErrorState
            {
                Bit0 = bits[0],
                Bit1 = bits[1],
                Bit2 = bits[2],
                Bit3 = bits[3],
                Bit4 = bits[4],
                Bit5 = bits[5],
                Bit6 = !bits[6],
                Bit7 = bits[7]
            };
            if (state.Bit0)
                throw new NotSupportedException();
            if (!state.Bit1)
                throw new NotSupportedException();
            if (!state.Bit4)
                throw new NotSupportedException();
            if (state.Bit7)
                throw new NotSupportedException();
            return state;
        }

        private OfflineState parseoffline(Byte value)
        {
            BitArray bits = new BitArray(new Byte[] { value });
            OfflineState state = new OfflineState
            {
                Bit0 = bits[0],
                Bit1 = bits[1],
                Bit2 = bits[2],
                Bit3 = bits[3],
                Bit4 = bits[4],
                Bit5 = bits[5],
                Bit6 = bits[6],
                Bit7 = bits[7]
            };
            if (state.Bit0)
                throw new NotSupportedException();
            if (!state.Bit1)
                throw new NotSupportedException();
            if (!state.Bit4)
                throw new NotSupportedException();
            if (state.Bit7)
                throw new NotSupportedException();
            return state;
        }

        private PrinterState parseprinter(Byte value)
        {
            BitArray bits = new BitArray(new Byte[] { value });
            PrinterState state = new PrinterState
            {
                Bit0 = bits[0],
                Bit1 = bits[1],
                Bit2 = bits[2],
                Bit3 = !bits[3],
                Bit4 = bits[4],
                Bit5 = bits[5],
                Bit6 = bits[6],
                Bit7 = bits[7]
            };
            if (state.Bit0)
                throw new NotSupportedException();
            if (!state.Bit1)
                throw new NotSupportedException();
            if (!state.Bit4)
                throw new NotSupportedException();
            if (state.Bit7)
                throw new NotSupportedException();
            return state;
        }

        private GeneralState parsegeneral(Byte value)
        {
            BitArray bits = new BitArray(new Byte[] { value });
            GeneralState state = new GeneralState
            {
                Bit0 = bits[0],
                Bit1 = bits[1],
                Bit2 = bits[2],
                Bit3 = bits[3],
                Bit4 = bits[4],
                Bit5 = bits[5],
                Bit6 = !bits[6],
                Bit7 = bits[7]
            };
            if (state.Bit0)
                throw new NotSupportedException();
            if (!state.Bit1)
                throw new NotSupportedException();
            if (!state.Bit4)
                throw new NotSupportedException();
            if (state.Bit7)
                throw new NotSupportedException();
            return state;
        }

        private void checkerror(ErrorCode error)
        {
            ErrorCode none = new ErrorCode();
            none.Major = 0;
            none.Minor = 0;
            if (!error.Matches(none))
                throw new PrinterErrorException(error);
        }

        private ErrorCode parseerrorcode(Byte[] value)
        {
            if (value.Length != 2)
                throw new NotSupportedException();
            return new ErrorCode { Major = value[0], Minor = value[1] };
        }

        private DeviceSettings parsesettings(Byte[] value)
        {
            if (value.Length != 2)
                throw new NotSupportedException();
            BitArray bits = new BitArray(value);
            DeviceSettings settings = new DeviceSettings();
            settings.Density = this.parsedensity(bits[0], bits[1], bits[2]);
            settings.Bit3 = bits[3];
            settings.Bit4 = bits[4];
            settings.Bit5 = !bits[5];
            settings.Bit6 = !bits[6];
            settings.Bit7 = bits[7];
            settings.Bit8 = !bits[8];
            settings.Bit9 = bits[9];
            settings.Bit10 = bits[10];
            settings.Bit11 = !bits[11];
            settings.Bit12 = bits[12];
            settings.Bit13 = bits[13];
            settings.Bit14 = bits[14];
            settings.Bit15 = bits[15];
            if (settings.Bit3)
                throw new NotSupportedException();
            if (settings.Bit7)
                throw new NotSupportedException();
            return settings;
        }

        private PrintDensity parsedensity(Boolean first, Boolean second, Boolean third)
        {
            return (PrintDensity)BitUtils.Pack(new Boolean[] { first, second, third }).Single();
        }

        private PrinterMode parsemode(Byte[] value)
        {
            if (value.Length != 1)
                throw new NotSupportedException();
            BitArray bits = new BitArray(value);
            return new PrinterMode
            {
                Bit0 = bits[0],
                Bit1 = !bits[1],
                Bit2 = !bits[2],
                Bit3 = bits[3],
                Bit4 = bits[4],
                Bit5 = bits[5],
                Bit6 = bits[6],
                Bit7 = bits[7]
            };
        }

        private Byte parseid(Byte[] value)
        {
            if (value.Length != 1)
                throw new NotSupportedException();
            return value[0];
        }

        public GeneralState TRygeneralstatus()
        {
            this.Port.writeDirect(new Byte[] { 16, 48 });
            return this.parsegeneral(this.Port.read());
        }

        public PrinterState TRyprinterstatus()
        {
            this.Port.writeDirect(new Byte[] { 16, 49 });
            return this.parseprinter(this.Port.read());
        }

        public OfflineState TRyofflinestatus()
        {
            this.Port.writeDirect(new Byte[] { 16, 50 });
            return this.parseoffline(this.Port.read());
        }

        public ErrorState TRyerrorstatus()
        {
            this.Port.writeDirect(new Byte[] { 16, 51 });
            return this.parseerror(this.Port.read());
        }

        public PaperState TRypaperstatus()
        {
            this.Port.writeDirect(new Byte[] { 16, 52 });
            try
            {
                return this.parsepaper(this.Port.read());
            }
            catch (NotSupportedException)
            {
                this.TRystatus();
                this.Port.writeDirect(new Byte[] { 16, 52 });
                return this.parsepaper(this.Port.read());
            }
        }

        /// <summary>
        /// The "print and line feed" command </summary>
        public void TRylinefeed()
        {
            this.Port.write(new Byte[] {
                0x0a
            });
        }
        ///<summary>
        ///The "carriage return" command
        ///</summary>
        public void TRycarriagereturn()
        {
            this.Port.write(new Byte[] {
                13
            });
        }
        public void TRyhorizontalspace(byte amount)
        {
            this.Port.write(new byte[] { 27, 32, amount });
        }
        /// <summary>
        /// The "character printing format setting" command
        /// </summary>
        public void TRyprintformat(bool isfonta = false, bool isemphasized = false, bool isdoubleheighted = false, bool isdoublewidthed = false, bool isunderlined = false)
        {
            this.Port.write(new Byte[] {
                27,
                33,
                BitUtils.Pack(new BitArray(new Boolean[] {
                    !isfonta,
                    false,
                    false,
                    isemphasized,
                    isdoubleheighted,
                    isdoublewidthed,
                    false,
                    isunderlined
                }))
            });
        }
        ///<summary>
        ///The "absolute position" command
        ///</summary>
        public void TRyverticalabsolutespace(UInt16 value)
        {
            this.Port.write(new Byte[] {
                27, 36, (Byte)(value%256), (Byte)(value/256)
            });
        }
        ///<summary>
        ///Underline printing(ON/OFF)
        ///</summary>
        public void TRyunderline(Boolean onoff)
        {
            this.Port.write(new Byte[] {
                27, 45, onoff ? (Byte)1 : (Byte)0
            });
        }

        public void TRydoubleprintselect()
        {
            this.Port.write(new Byte[] {
                27, 50
            });
        }
        ///<summary>
        ///The "Set line spacing"
        ///</summary>
        public void TRylinespacing(Byte value)
        {
            this.Port.write(new Byte[] { 27, 51, value });
        }
        ///<summary>
        ///The "Turns the emphasized mode ON or OFF"
        ///</summary>
        public void TRyemphasized(Boolean onoff)
        {
            this.Port.write(new Byte[] {
                27, 69, onoff ? (Byte)1 : (Byte)0
            });
        }
        public void TRydoubleheight(Boolean onoff)
        {
            this.Port.write(new Byte[] {
                29, 33, onoff ? (Byte)1 : (Byte)0
            });
        }
        public void TRylinefeed(byte a)
        {
            this.Port.write(new Byte[] { 27, 74, a });
        }
        ///<summary>The "Select justification" command</summary>
        public void TRyjustificationselect(Justification to)
        {
            this.Port.write(new Byte[] {
                27, 97, (Byte)to
            });
        }
        public void TRyfeedlines(Byte amount)
        {
            this.Port.write(new Byte[] { 27, 100, amount });
        }

        public void TRypanelconfig()
        {
            this.Port.write(new Byte[] {
                27, 105
            });
        }

        public void TRymotionunits(Byte horizontal, Byte vertical)
        {
            this.Port.write(new Byte[] { 29, 80, horizontal, vertical });
        }
        ///<summary>
        ///Select cut mode and cut paper </summary>
        public void TRycut(CutType type, Byte numerical = 0)
        {
            byte byteValue = (byte)type;
            switch (type)
            {
                case CutType.FullCut:
                case CutType.PartialCut:
                    this.Port.write(new Byte[] { 29, 0x56, byteValue }); //V
                    break;
                case CutType.FullCutBy:
                case CutType.PartialCutBy:
                    this.Port.write(new Byte[] { 29, 0x56, byteValue, numerical });
                    break;
            }
        }
        public void TRypostomovetoleft(UInt16 amount)
        {
            this.Port.write(new Byte[] { 29, 76, (Byte)(amount % 256), (Byte)(amount / 256) });
        }
        /// <summary>
        /// Select character size </summary>
        public void TRymagnify(CNHeight h, CNWidth v)
        {
            this.Port.write(new Byte[] { 29, 33, (Byte)((Byte)h + (Byte)v) });
        }
        public void TRyselectprintcolor(SelectionColor type)
        {
            this.Port.write(new Byte[] {
                27, 114, (Byte)type
            });
        }
        /// <summary>
        /// Prints a string of the configured encoding </summary>
        public void TRyprint(string str)
        {
            this.TRyprint(this.Encoding, str);
        }
        /// <summary>
        /// Prints a string of the specified encoding </summary>
        public void TRyprint(Int32 codePage, string a)
        {
            this.TRyprint(EncodingProvider.Instance.GetEncoding(codePage), a);
        } // method
        /// <summary>
        /// Prints a string of the specified encoding </summary>
        public void TRyprint(Encoding encoding, string a)
        {
            TRyprintbytearray(EncodingUtils.GetBytes(a, encoding));
        }
        public void TRyprintbytearray(params Byte[] buffer)
        {
            this.Port.write(buffer);
        }
        /// <summary>
        /// Prints the BarCode of EAN 13.
        /// </summary>
        public void TRyprintean13(Byte[] value)
        {
            Port.write(new Byte[] { 0x1d, 0x68, 100, 0x1d, 0x78, 0x14, 0x1d, 0x77, 0x02, 0x1d ,0x48 ,0x02 });
            Byte[] temp = BarcodeData.Prepare(value);
            temp = (new Byte[] { 0x1d, 0x6B, 2 }).Concat(temp).Concat(new Byte[2]).ToArray();
            Port.write(temp);
        }


        public virtual void TRyprintimage(BitImageMode A, params Byte[] a)
        {
            Byte q;
            switch (A)
            {
                case BitImageMode.EightDotSingleDensity:
                case BitImageMode.EightDotDoubleDensity:
                    q = 1;
                    break;
                case BitImageMode.TwentyFourDotSingleDensity:
                case BitImageMode.TwentyFourDotDoubleDensity:
                    q = 3;
                    break;
                default:
                    throw new NotSupportedException();
            }
            int p = a.Length / q;

            Port.write((from i in (new Byte[] { 27, 42, (Byte)A, (Byte)(p & 0xff), (Byte)(p >> 8 & 0xff) }).Concat(a)
                        select i).ToArray());
        }
        /// <summary>
        /// Prints the specified text as a QR code </summary>
        public void TRyprintqrcode(String q, Byte model = 50, Byte moduleSize = 8)
        {
            Int32 length = q.Length + 3;
            Byte
                nL = (Byte)(length % 256),
                nH = (Byte)(length / 256);
            Port.write((new Byte[] { 29, 40, 107, 4, 0, 49, 65, model, 0 })
                .Concat(new Byte[] { 29, 40, 107, 3, 0, 49, 67, moduleSize })
                .Concat(new Byte[] { 29, 40, 107, 3, 0, 49, 69, 49 })
                .Concat(new Byte[] { 29, 40, 107, nL, nH, 49, 80, 48 })
                .Concat(EncodingProvider.Instance.GetEncoding(426).GetBytes(q))
                .Concat(new Byte[] { 29, 40, 107, 3, 0, 49, 81, 48 })
                .ToArray());
        } // method
        #endregion
    }
}
