using System;
using System.ComponentModel;
using System.Linq;
using DradaRex.PrintModule.Core.Configuration.Printers.Base;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.Resources;
using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Core.Configuration.Printers
{
    [Serializable]
    internal class AuraPrinterSettings : PrinterWithPassword<int>
    {
        [GlobalizedProperty("Connection", DescriptionResourceName = "ConnectionDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        [GlobalizedProperty("OperatorPassword", ResourceType = typeof(NameResource))]
        public int UserPassword { get; set; }

        [GlobalizedProperty("Use80mmPaper", DescriptionResourceName = "Use80mmPaperDescription", ResourceType = typeof(NameResource))]
        public bool Use80mmPaper { get; set; }

        public override void Validate()
        {
            base.Validate();
            Connection.Validate();
        }

        public AuraPrinterSettings()
        {
            Use80mmPaper = true;
            Password = 0;
            UserPassword = 30;
            Connection = new SerialPortConfiguration();
        }
    }

    [Serializable]
    internal class PosPrinterSettings : IPrinterSettings
    {
        public string LogicName { get; set; }
        public int CommandTimeout { get; set; }
        public int ReconnectsCount { get; set; }
        public int ReconnectTimeout { get; set; }

        public PosPrinterSettings()
        {
            CommandTimeout = 60;
            ReconnectsCount = 5;
            ReconnectTimeout = 3;
        }

        public void Validate()
        {
        }
    }

    [Serializable]
    internal class Tg2480HSettings : BaseSettings, IPrinterSettings
    {
        [GlobalizedProperty("Connection", DescriptionResourceName = "ConnectionDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        [GlobalizedProperty("ReadTimeout", DescriptionResourceName = "ReadTimeoutDescription", ResourceType = typeof(NameResource))]
        [Browsable(false)]
        public int ReadTimeout { get; set; }

        [GlobalizedProperty("WriteTimeout", DescriptionResourceName = "WriteTimeoutDescription", ResourceType = typeof(NameResource))]
        [Browsable(false)]
        public int WriteTimeout { get; set; }

        [GlobalizedProperty("ReconnectsCount", ResourceType = typeof(NameResource))]
        [Browsable(false)]
        public int ReconnectsCount { get; set; }

        [Browsable(false)]
        public int ReconnectTimeout { get; set; }

        [GlobalizedProperty("PrintWidth", ResourceType = typeof(NameResource))]
        public byte PrintWidth { get; set; }

        [GlobalizedProperty("UseFontA", ResourceType = typeof(NameResource))]
        public bool UseFontA { get; set; }

        [GlobalizedProperty("UseLessCpi", ResourceType = typeof(NameResource))]
        public bool UseLessCpi { get; set; }

        [GlobalizedProperty("DisableLoop", ResourceType = typeof(NameResource))]
        public bool DisableLoop { get; set; }

        [GlobalizedProperty("HoldTicketInMouth", ResourceType = typeof(NameResource))]
        public bool HoldTicketInMouth { get; set; }

        [GlobalizedProperty("EnableRetracting", ResourceType = typeof(NameResource))]
        [Description("Время, после которого невостребованный чек автоматически отправится в ретрактор. 0 - отключить отправку в ретрактор")]
        public int RetractTimeout { get; set; }

        public Tg2480HSettings()
        {
            ReadTimeout = 1000;
            WriteTimeout = 1000;
            ReconnectsCount = 5;
            ReconnectTimeout = 200;
            PrintWidth = 76;
            UseFontA = true;
            UseLessCpi = false;
            DisableLoop = true;
            HoldTicketInMouth = true;
            RetractTimeout = 5;

            Connection = new SerialPortConfiguration();
        }

        public void Validate()
        {
            if (RetractTimeout < 0)
            {
                throw new Exception("RetractTimeout can't be less then 0");
            }

            Connection.Validate();
        }
    }

    [Serializable]
    internal class WindowsPrinterSettings : BaseSettings, IPrinterSettings
    {
        [GlobalizedProperty("Printer", DescriptionResourceName = "PrinterDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(PrinterNameConverter))]
        public string PrinterName { get; set; }

        [GlobalizedProperty("Font", DescriptionResourceName = "FontDescription", ResourceType = typeof(NameResource))]
        [TypeConverter(typeof(FontNameConverter))]
        public string FontName { get; set; }

        [GlobalizedProperty("FontSize", DescriptionResourceName = "FontSizeDescription", ResourceType = typeof(NameResource))]
        public float FontSize { get; set; }

        [GlobalizedProperty("BillWidth", DescriptionResourceName = "BillWidthDescription", ResourceType = typeof(NameResource))]
        public int BillWidth { get; set; }

        public WindowsPrinterSettings()
        {
            var defaultFont = GetDefaultFont();
            FontName = defaultFont.Name;
            FontSize = defaultFont.Size;
            BillWidth = 0;
        }

        private System.Drawing.Font GetDefaultFont()
        {

            var installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
            var fontFamily = installedFontCollection.Families.SingleOrDefault(ff => ff.Name == "Lucida Console");
            if (fontFamily != null)
            {
                return new System.Drawing.Font(fontFamily, 8);
            }
            return new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8);
        }

        public void Validate()
        {
            if (ModuleEnvironment.IsRemote)
            {
                if (string.IsNullOrEmpty(PrinterName))
                {
                    throw new ExceptionWithType("PrinterName can't be null or empty", "ValidationException");
                }
            }
            else if (!System.Drawing.Printing.PrinterSettings.InstalledPrinters.OfType<string>().Contains(PrinterName))
            {
                throw new ExceptionWithType("Printer " + PrinterName + " doesn't exist", "ValidationException");
            }

            if (string.IsNullOrEmpty(FontName))
            {
                throw new ExceptionWithType("FontName can't be null or empty", "ValidationException");
            }

            if (FontSize <= 0)
            {
                throw new ExceptionWithType("FontSize must be greater then 0", "ValidationException");
            }
        }
    }
}
