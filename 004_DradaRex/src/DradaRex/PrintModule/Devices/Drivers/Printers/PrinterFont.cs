namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    /// <summary>
    /// Шрифты поддерживаемые в pos устройствах
    /// </summary>
    public enum PrinterFont
    {
        Default,
        Regular,
        DoubleWidth,
        Bold,
        Shtrih1,
        Shtrih2,
        Shtrih3,
        Shtrih4,
        Shtrih5,
        Shtrih6,
        Shtrih7,

        // Сжатый шрифт строк позиций чека (CheckTemplateCooker); принтер печатает его своим шрифтом по умолчанию
        Small,

        // Обычный шрифт под вторым именем (TextCapturePrinterBase)
        Normal = Regular,

        // Шрифты ФР 1–7 (таблица шрифтов, TablesFonts) под номерами своих значений
        Font4 = Shtrih1,
        Font5 = Shtrih2,
        Font6 = Shtrih3,
        Font7 = Shtrih4,
        Font8 = Shtrih5,
        Font9 = Shtrih6,
        Font10 = Shtrih7
    }
}
