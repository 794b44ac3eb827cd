using DradaRex.PrintModule.Devices.Drivers;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Принтер Windows как принтер кассы (WindowsPrinter фабрики драйверов)</summary>
    internal partial class TextPrinter : IReceiptPrinter
    {
        /// <summary>Сообщения принтера Windows</summary>
        private static class Resources
        {
            public static string CardPrinterStateError { get { return "Не удалось прочитать состояние принтера"; } }

            public static string DeviceNotSupportImageQR { get { return "Принтер не печатает QR-код командой"; } }
        }
    }
}
