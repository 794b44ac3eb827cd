namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    /// <summary>Размеры шрифта, как их сообщает принтер: ширина строки в точках, ширина и высота символа</summary>
    internal class RawCharacteristic : FontMetrics
    {
        public RawCharacteristic(ushort width, byte characterWidth, byte characterHeight)
            : base(width, characterWidth, characterHeight)
        {
        }
    }

    /// <summary>Отрезка чека принтером OPOS</summary>
    internal enum BlaCutType
    {
        Full,
        Partial
    }
}
