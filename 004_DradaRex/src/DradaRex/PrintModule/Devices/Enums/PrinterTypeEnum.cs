/*
 * Lists the selectable print drivers with values 0 to 12 and no gaps, so each can be stored and
 * read back as an integer. Display names are either literal labels or, where ResourceType is set,
 * keys resolved from CommonResource.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Devices.Enums
{
    /// <summary>
    /// Перечень из драйверов(по сути типов) в приложении печати
    /// </summary>
    [Serializable]
    internal enum PrinterTypeEnum
    {
        [Display(Name = "ШТРИХ")]
        Shtrih = 0,

        [Display(Name = "АУРА")]
        Aura = 1,

        [Display(Name = "PrintingToFile", ResourceType = typeof(Resources.CommonResource))]
        File = 2,

        [Display(Name = "OPOS")]
        OPos = 3,

        [Display(Name = "ПРИМ-88")]
        Prim88 = 4,

        [Display(Name = "NCR7197 (МЁБИУС)")]
        MebiusNCR7197 = 5,

        [Display(Name = "МЁБИУС-3K")]
        Mebius3K = 6,

        /// <summary>
        /// The resource key SystemPrinter differs from the member name, so search by the key when
        /// changing this label.
        /// </summary>
        [Display(Name = "SystemPrinter", ResourceType = typeof(Resources.CommonResource))]
        WindowsPrinter = 7,

        [Display(Name = "Принтер CUSTOM")]
        CustomTG2480H = 8,

        [Display(Name = "ПОРТ FPG-1000 ФKZ")]
        PortFpg1000 = 9,

        [Display(Name = "POSPrinterCOM", ResourceType = typeof(Resources.CommonResource))]
        SerialEscPosPrinter = 10,

        [Display(Name = "POSPrinterUSB", ResourceType = typeof(Resources.CommonResource))]
        UsbEscPosPrinter = 11,

        [Display(Name = "Emulator")]
        Emulator = 12,
    }
}
