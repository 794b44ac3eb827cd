using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Devices.Enums;

/// <summary>
/// Кассы модуля печати под именами, которыми их зовёт окно; двойня — DradaRexContainer.
/// </summary>
internal static class CashboxContainerFacade
{
    /// <summary>Останавливает и удаляет все кассы</summary>
    public static void todson()
    {
        DradaRexContainer.RemoveAll();
    }

    /// <summary>Запущена ли касса</summary>
    public static bool todson(string fiscalNumber)
    {
        return DradaRexContainer.IsOpen(fiscalNumber);
    }

    /// <summary>Пробная печать QR-кода</summary>
    public static void todson(PrinterConfiguration printerConfiguration, EmulatorModelEnum model, QRSizeEnum qrSizeEnum)
    {
        DradaRexContainer.PrintQrCode(printerConfiguration, model, qrSizeEnum);
    }
}
