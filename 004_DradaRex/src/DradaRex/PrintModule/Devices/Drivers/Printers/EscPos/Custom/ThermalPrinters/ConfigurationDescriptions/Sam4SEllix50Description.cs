using System;
using System.ComponentModel;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Пользовательские описание принтера Ellix50
    /// </summary>
    [Serializable]
    class Sam4SEllix50Description : EscPosPrinterDescriptionBase
    {
        [Browsable(false)]
        public override byte KnifeDistance
        {
            get
            {
                return 5;
            }
        }
        
        [Browsable(false)]
        public override CharConfig CharsConfigA
        {
            get;
            set;
        }
        
        [Browsable(false)]
        public override CharConfig CharsConfigB
        {
            get;
            set;
        }
        
        [Browsable(false)]
        public override bool AutoOrWithoutCutter
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Внутренняя поддержка печати QR
        /// </summary>
        [DefaultValue(false)]
        public override bool CanPrintQr { get; set; }

        public override string ToString()
        {
            return Resources.CommonResource.Sam4SEllix50Model;
        }


        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public Sam4SEllix50Description()
        {
            CharsConfigA = new CharConfig(56, 24);
            CharsConfigB = new CharConfig(56, 24);
            CodePageNumber = 17;
            PaperPrintableWidthInMm = 80;
        }
    }
}
