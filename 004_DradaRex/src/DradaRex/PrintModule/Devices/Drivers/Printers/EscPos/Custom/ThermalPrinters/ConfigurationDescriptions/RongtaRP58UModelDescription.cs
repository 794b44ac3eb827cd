using System;

using System.ComponentModel;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Пользовательские описание принтера RP58U
    /// </summary>
    [Serializable]
    class RongtaRP58UModelDescription : EscPosPrinterDescriptionBase
    {
        //По умолчанию имеет ширину потока печати 48 мм
        [Browsable(false)]
        public override UInt16 PaperPrintableWidthInMm
        {
            get
            {
                return 48;
                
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
            return new GeneralEscPosPrinterController();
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
                return true;
            }
        }

        [Browsable(false)]
        public override bool UseFontA
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public RongtaRP58UModelDescription()
        {
            CharsConfigA = new CharConfig(32, 24);
            CharsConfigB = new CharConfig(32, 24);
        }

        public override string ToString()
        {
            return Resources.CommonResource.RongtaRP58Model;
        }
    }
}
