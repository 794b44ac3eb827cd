using DradaRex.PrintModule.Core.Shtrih.Builders;

namespace DradaRex.PrintModule.Devices.Interfaces
{
    /// <summary>Устройство, которое готовит изображение ячейки строки документа (штрихкоды, картинки)</summary>
    internal interface IDevice
    {
        byte[] ConvertToBitmap(DocumentRowType rowType, byte row, byte column);
    }
}
