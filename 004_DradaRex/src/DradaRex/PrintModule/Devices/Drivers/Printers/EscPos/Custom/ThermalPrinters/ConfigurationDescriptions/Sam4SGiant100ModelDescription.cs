using System;

using System.ComponentModel;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Пользовательские описание принтера Giant100
    /// </summary>
    [Serializable]
    class Sam4SGiant100ModelDescription : EscPosPrinterDescriptionBase
    {
        /// <summary>
        /// Является ли данное описание описанием Sam4S Giant100 COM
        /// </summary>
        [Browsable(false)]
        public bool IsCom { get; set; }
        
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
                return (byte)(IsCom ? 2 : 0);
            }
        }

        /// <summary>
        /// Конвертация в подходящий для данной описания экземпляр класса обработки ESC-POS команд
        /// </summary>
        /// <param name="controller">Объект, управляющийся устройством</param>
        /// <returns></returns>
        public override EscPosPrinterController ToEscPosPrinterController(AbstractPrinterController controller)
        {
            if (IsCom)
                return new SimpleCutterEscPosPrinterController(controller);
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
                return !IsCom;
            }
        }

        /// <summary>
        /// Инициализация экземпляра класса, указывая, является ли данный COM-принтером
        /// </summary>
        public Sam4SGiant100ModelDescription(bool isCom) : this()
        {
            this.IsCom = isCom;
        }

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public Sam4SGiant100ModelDescription()
        {
            CharsConfigA = new CharConfig() { CountInLine = 42, Height = 24 };
            CharsConfigB = new CharConfig() { CountInLine = 56, Height = 24 };
        }

        public override string ToString()
        {
            return Resources.CommonResource.Sam4SGiant100Model;
        }
    }
}
