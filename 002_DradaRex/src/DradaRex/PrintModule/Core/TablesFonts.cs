using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Interceptors;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables;
using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;
using DradaRex.PrintModule.Devices.Drivers.Printers;

namespace DradaRex.PrintModule.Core
{
    internal class TablesFonts
    {
        private Dictionary<Byte, PrinterFont> tablesFonts;

        private EmulatorModelEnum emulatorModel;
        private Byte tableFontFirstNumber;
        private Byte tableFontLastNumber;

        private Byte defaultFontNumber;

		protected Dictionary<Byte, PrinterFont> Fonts {
			get { return tablesFonts; }
			set { tablesFonts = value; }
		}

        public EmulatorModelEnum TablesFontsEmulatorModel {
            get { return emulatorModel; }
            protected set { emulatorModel = value; }
        }

        public byte TableFontFirstNumber {
            get { return tableFontFirstNumber; }
            protected set { tableFontFirstNumber = value; }
        }

        public byte TableFontLastNumber {
            get { return tableFontLastNumber; }
            protected set { tableFontLastNumber = value; }
        }

        public byte DefaultFontNumber {
            get { return defaultFontNumber; }
            set { defaultFontNumber = value; }
        }

        public TablesFonts() {
            LoadDefaultFonts();
        }

        protected void LoadDefaultFonts() {
            LoadTablesFonts(new Dictionary<Byte, PrinterFont> {
                { 1, PrinterFont.Font4 }, { 2, PrinterFont.Font5 },
                { 3, PrinterFont.Font6 }, { 4, PrinterFont.Font7 },
                { 5, PrinterFont.Font8 }, { 6, PrinterFont.Font9 },
                { 7, PrinterFont.Font10 }
            });
        }

        public PrinterFont GetFont(byte fontNumber) {
			((IValidationResult)Validate.That(Fonts.ContainsKey(fontNumber))).OrThrow<ValidationException>(Shtrih.Interceptors.Resources.UnknownFontNumber);
            return Fonts[fontNumber];
        }

        protected void LoadTablesFonts(Dictionary<Byte, PrinterFont> fonts) {
            int count = fonts.Count;
            ((IValidationResult)Validate.That<int>(count).NotLessThan(1)).OrThrow<ValidationException>(Shtrih.Interceptors.Resources.FontTableIsEmpty);
            ((IValidationResult)Validate.That<int>(count).NotGreaterThan(255)).OrThrow<ValidationException>(Shtrih.Interceptors.Resources.FontTableIsTooLarge);

            byte lastNumber = fonts.Keys.Max();
            for (byte number = fonts.Keys.Min(); number < lastNumber; number++) {
                ((IValidationResult)Validate.That(fonts.ContainsKey(number))).OrThrow<ValidationException>($"Таблица шрифтов не может содержать пропуски в номерах ({number})!");
            }

			Fonts = new Dictionary<byte, PrinterFont>(fonts);

            DefaultFontNumber = (byte)count; // По умолчанию
            TableFontFirstNumber = fonts.Keys.Min();
            TableFontLastNumber = fonts.Keys.Max();
        }
    }
}
