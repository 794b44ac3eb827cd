using System;

using System.ComponentModel;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Пользовательские описание принтера PP6900UB
    /// </summary>
    [Serializable]
    class PosiflexPP6900UBModelDescription : EscPosPrinterDescriptionBase
    {
        [DefaultValue(72)]
        [Description("Ширина доступной для печати области при текущих настройках принтера. Обычно 72мм или 64мм. На этой модели 72мм: (3-ON, 4-OFF), 64мм:(3-OFF, 4-OFF)")]
        public override ushort PaperPrintableWidthInMm
        {
            get
            {
                return base.PaperPrintableWidthInMm;
            }
        }

        [Browsable(false)]
        public override CharConfig CharsConfigA
        {
            get
            {
                return new CharConfig((int)this.PaperPrintableWidthInMm * 8 / 12, 24);
            }
        }

        [Browsable(false)]
        public override CharConfig CharsConfigB
        {
            get
            {
                return new CharConfig((int)this.PaperPrintableWidthInMm * 8 / 9, 24);
            }
        }

        [Browsable(false)]
        public override bool AutoOrWithoutCutter
        {
            get
            {
                return false;
            }
        }
        
        [DefaultValue(17)]
        [Browsable(false)]
        public override Int32 CodePageNumber { get; set; }

        [Browsable(false)]
        public override byte KnifeDistance
        {
            get
            {
                return 0;
            }
        }


        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public PosiflexPP6900UBModelDescription()
        {
            CodePageNumber = 17;
        }

        public override string ToString()
        {
            return Resources.CommonResource.PosiflexPP6900UBModel;
        }
    }
}
