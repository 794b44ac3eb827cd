using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Принтер ФР ШТРИХ с параметрами модели (двойня ShtrihReceiptPrinterBase): шрифты модели, автоотрезка из таблицы, тип принтера.
    /// </summary>
    internal abstract class ShtrihBaseValueProvider : ShtrihReceiptPrinterBase
    {
        protected ShtrihBaseValueProvider(Shtrih_FR fiskalnik)
            : base(fiskalnik)
        {
            query = fiskalnik;
        }

        /// <summary>Команды ФР</summary>
        protected readonly Shtrih_FR query;

        /// <summary>Размеры шрифта номер version</summary>
        protected abstract PrinterInfo GetModelInfo(byte version);

        /// <summary>Признак из таблицы ФР, при котором отрезке не нужна подача</summary>
        protected abstract bool CheckRTC();

        /// <summary>Число строк подачи перед отрезкой</summary>
        protected abstract byte GetPrinterType();

        protected override IShtrihFontMetrics ssaeps(byte fontNumber)
        {
            return GetModelInfo(fontNumber);
        }

        protected override bool ssaept()
        {
            return CheckRTC();
        }

        protected override byte ssaepu()
        {
            return GetPrinterType();
        }
    }

    /// <summary>Размеры шрифта принтера ФР</summary>
    internal class PrinterInfo : ShtrihFontMetrics
    {
        public PrinterInfo(ushort width, float characterWidth, float characterHeight)
            : base(width, characterWidth, characterHeight)
        {
        }
    }

    /// <summary>Размеры шрифта принтера ФР ШТРИХ-М: ширина строки в точках, ширина и высота символа</summary>
    internal class ShtrihmPrinterInfo : PrinterInfo
    {
        public ShtrihmPrinterInfo(int width, int characterWidth, int characterHeight)
            : base((ushort)width, characterWidth, characterHeight)
        {
        }
    }
}
