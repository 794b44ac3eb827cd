using System;

using System.Drawing;
using System.ComponentModel;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Базовый класс пользовательских описаний принтеров с управлением ESC-POS
    /// </summary>
    [Serializable]
    class EscPosPrinterDescriptionBase : ExpandableObject
    {
        /// <summary>
        /// Ширина доступной для печати области при текущих настройках принтера
        /// </summary>
        [GlobalizedProperty("PaperPrintableWidthInMm", ResourceName = "PaperPrintableWidthInMmDescription", ResourceType = typeof(Resources.NameResource))]
        [DefaultValue(72)]
        public virtual UInt16 PaperPrintableWidthInMm { get; set; }

        [Browsable(false)]
        public SizeF FontA
        {
            get
            {
                SizeF fontA = new SizeF(8f * PaperPrintableWidthInMm / CharsConfigA.CountInLine, CharsConfigA.Height);
                return fontA;
            }
        }

        [Browsable(false)]
        public SizeF FontB
        {
            get
            {
                SizeF fontB = new SizeF(8f * PaperPrintableWidthInMm / CharsConfigB.CountInLine, CharsConfigB.Height);
                return fontB;
            }
        }

        /// <summary>
        /// Расстояние между окном печати и ножом в мм
        /// </summary>
        [GlobalizedProperty("KnifeDistance", ResourceName = "KnifeDistanceDescription", ResourceType = typeof(Resources.NameResource))]
        [DefaultValue(0)]
        public virtual byte KnifeDistance { get; set; }

        /// <summary>
        /// Использовать ли шрифт А по умолчанию
        /// </summary>
        [GlobalizedProperty("UseFontA", ResourceName = "UseFontADescription", ResourceType = typeof(Resources.NameResource))]
        [DefaultValue(true)]
        public virtual bool UseFontA { get; set; }

        /// <summary>
        /// Настройка фонта A
        /// </summary>
        [GlobalizedProperty("CharsConfigA", ResourceName = "CharsConfigADescription", ResourceType = typeof(Resources.NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public virtual CharConfig CharsConfigA { get; set; }

        /// <summary>
        /// Настройка фонта B
        /// </summary>
        [GlobalizedProperty("CharsConfigB", ResourceName = "CharsConfigBDescription", ResourceType = typeof(Resources.NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public virtual CharConfig CharsConfigB { get; set; }

        /// <summary>
        /// Автоматически обрезать чек (или обрезка не поддерживается)
        /// </summary>
        [GlobalizedProperty("AutoOrWithoutCutter", ResourceName = "AutoOrWithoutCutterDescription", ResourceType = typeof(Resources.NameResource))]
        [DefaultValue(false)]
        public virtual bool AutoOrWithoutCutter { get; set; }

        /// <summary>
        /// Кодовая страница принтера
        /// </summary>
        [GlobalizedProperty("CodePageNumber", ResourceName = "CodePageNumberDescription", ResourceType = typeof(Resources.NameResource))]
        [DefaultValue(-1)]
        public virtual Int32 CodePageNumber { get; set; }

        /// <summary>
        /// Поддержка печати QR
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("Способ печати QR-кода")]
        [Description("Печать встроенной командой может не поддерживаться некоторыми принтерами\r\nПечать в виде изображения может занимать более длительное время")]
        [TypeConverter(typeof(DradaRex.Utils.UI.PropertyGrid.TableValuesTypeConverter<QrTypes>))]
        public virtual bool CanPrintQr { get; set; }
        
        /// <summary>
        /// Кодировка, которая будет преобразовываться в данные для печати на принтере
        /// </summary>
        [DefaultValue("cp866")]
        [DisplayName("Кодировка принтера")]
        [Description("Кодировка, которая будет использована при преобразовании текста в данные для печати на принтере")]
        [TypeConverter(typeof(DradaRex.Utils.UI.PropertyGrid.TableValuesTypeConverter<Encodings>))]
        public virtual String EncodingName { get; set; }

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        public EscPosPrinterDescriptionBase()
        {
            UseFontA = true;
            AutoOrWithoutCutter = false;
            PaperPrintableWidthInMm = 72;
            KnifeDistance = 5;
            CharsConfigA = new CharConfig(48, 24);
            CharsConfigB = new CharConfig(56, 24);
            CodePageNumber = -1;
            EncodingName = "cp866";
        }

        /// <summary>
        /// Конвертация в подходящий для данной описания экземпляр класса обработки ESC-POS команд
        /// </summary>
        /// <param name="controller">Объект, управляющийся устройством</param>
        /// <returns></returns>
        public virtual EscPosPrinterController ToEscPosPrinterController(AbstractPrinterController controller)
        {
            return new SimpleCutterEscPosPrinterController(controller);
        }

        /// <summary>
        /// Текстовое описание пользовательского класса настроек принтера
        /// </summary>
        /// <returns>Текст, описывающий себя</returns>
        public override string ToString()
        {
            return Resources.CommonResource.Other;
        }
    }
}
