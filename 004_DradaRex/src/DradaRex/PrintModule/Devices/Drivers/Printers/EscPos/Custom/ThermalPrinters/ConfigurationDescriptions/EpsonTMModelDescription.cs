using System;

using System.ComponentModel;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Пользовательские описание принтера EpsonTM
    /// </summary>
    [Serializable]
    class EpsonTMModelDescription : EscPosPrinterDescriptionBase
    {
        [Browsable(true)]
        public override ushort PaperPrintableWidthInMm
        {
            get
            {
                return base.PaperPrintableWidthInMm;
            }
            set
            {
                base.PaperPrintableWidthInMm = value;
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
        [DefaultValue(true)]
        public override bool CanPrintQr { get; set; }

        public override string ToString()
        {
            return Resources.CommonResource.EpsonTMModel;
        }


        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public EpsonTMModelDescription()
        {
            PaperPrintableWidthInMm = (UInt16)64;
            CharsConfigA = new CharConfig(42, 42);
            CharsConfigB = new CharConfig(50, 42);
            CodePageNumber = 17;
            CanPrintQr = true;
        }
    }
}
