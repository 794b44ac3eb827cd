using System;
using System.Collections.Generic;
using System.Drawing;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Drivers;
using ZXing;
using ZXing.Common;

namespace DradaRex.PrintModule.Core.Drivers
{
    /// <summary>
    /// Буфер печати эмулятора для печатающих команд (<see cref="Shtrih.Commands.Printable.EmulatorPrintableCommand"/>): подрежим
    /// и режим ФР, параметры подкладного документа, штрихкод в памяти ФР и его печать на принтере кассы.
    /// </summary>
    internal partial class EmulatorPrintBuffer
    {
        private long? barcode;

        /// <summary>Показатели ФР: режим и подрежим</summary>
        public Func<DeviceMetrics> Metrics { get; set; }

        public SubMode SubMode
        {
            get { return Metrics().SubMode; }
        }

        /// <summary>Режим ФР</summary>
        public DeviceMode Mode
        {
            get
            {
                switch (Metrics().Mode)
                {
                    case 2: return DeviceMode.SessionOpened;
                    case 3: return DeviceMode.SessionExpired;
                    case 4: return DeviceMode.SessionClosed;
                    case 8: return DeviceMode.OpenedDocument;
                    default: return DeviceMode.Any;
                }
            }
        }

        /// <summary>Параметр подкладного документа: у ФР эмулятора его нет, все параметры 0</summary>
        public byte this[CommandParameterType type]
        {
            get { return 0; }
        }

        /// <summary>Штрихкод EAN-13 в память ФР</summary>
        public void SaveBarcode(long code)
        {
            barcode = code;
        }

        /// <summary>
        /// Печать команды после подкладного документа: без него — сразу; заголовок документа — его наименование и номер,
        /// остальное — из памяти ФР
        /// </summary>
        public void PostProcessing<T>(T command)
        {
            var header = command as Shtrih.Commands.Emulator.EmulatorPrintHeaderLineCommand;
            if (header != null)
                PrintHeader(header.Header, header.Number);
            else
                PrintRam();
        }

        /// <summary>Печатает штрихкод из памяти ФР на принтере кассы (строки графики, 1 бит на точку, младший бит — левая точка)</summary>
        public void PrintRam()
        {
            var facade = printer();
            if (barcode == null || facade == null)
                return;
            // 12 цифр кода (у 13-значного кода последняя — его контрольная) и контрольная цифра EAN-13 (веса 1 и 3 по очереди слева)
            var value = barcode.Value >= 1000000000000L ? barcode.Value / 10 : barcode.Value;
            var digits = (value % 1000000000000L).ToString("D12");
            int sum = 0;
            for (int i = 0; i < 12; i++)
                sum += (digits[i] - '0') * (i % 2 == 0 ? 1 : 3);
            var text = digits + (10 - sum % 10) % 10;
            barcode = null;
            var writer = new BarcodeWriter { Format = BarcodeFormat.EAN_13, Options = new EncodingOptions { Width = 320, Height = 60, Margin = 0, PureBarcode = true } };
            using (Bitmap image = writer.Write(text))
                facade.PrintImage(image);
            facade.PrintLine(text);
        }
    }
}
