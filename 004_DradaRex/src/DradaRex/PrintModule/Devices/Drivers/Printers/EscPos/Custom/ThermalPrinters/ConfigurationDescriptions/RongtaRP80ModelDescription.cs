using System;
using System.ComponentModel;


namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Пользовательские описание принтера RP80
    /// </summary>
    [Serializable]
    class RongtaRP80ModelDescription : EscPosPrinterDescriptionBase
    {
        /// <summary>
        /// Внутренняя поддержка печати QR
        /// </summary>
        [DefaultValue(true)]
        public override bool CanPrintQr { get; set; }


        [Browsable(false)]
        public override UInt16 PaperPrintableWidthInMm
        {
            get
            {
                return base.PaperPrintableWidthInMm;
            }
        }

        [Browsable(false)]
        public override byte KnifeDistance
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Конвертация в подходящий для данной описания экземпляр класса обработки ESC-POS команд
        /// </summary>
        /// <param name="controller">Объект, управляющийся устройством</param>
        /// <returns></returns>
        public override EscPosPrinterController ToEscPosPrinterController(AbstractPrinterController controller)
        {
            return new SimpleCutterEscPosPrinterController(controller);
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
        public override bool AutoOrWithoutCutter { get { return false; } }

        public override string ToString()
        {
            return Resources.CommonResource.RongtaRP80Model;
        }

        public RongtaRP80ModelDescription()
        {
            this.CanPrintQr = true;
        }
    }
}
