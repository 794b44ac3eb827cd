using System;
using System.IO.Ports;
using System.Drawing.Printing;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.Utils.UI.PropertyGrid;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.Configuration.Printers
{
    /// <summary>
    /// Представляет класс с параметрами конфигурации для порт-принтера.
    /// </summary>
    /// <remarks>
    /// Порт-принтер представляет из себя печатающее устройство соединяемое через COM порт.
    /// </remarks>
    [Serializable]
    internal class PortPrinterSettings : CustomTypeDescriptor, IPrinterSettings
    {
        /// <summary>
        /// Возвращает или задает параметры соединения для печатающего устройства.
        /// </summary>
        [GlobalizedProperty("Connection", DescriptionKey
            = "ConnectionDescription", ResourceClass = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="PortPrinterSettings"/>.
        /// </summary>
        public PortPrinterSettings()
        {
            Connection = new SerialPortConfiguration();
        }

        /// <inheritdoc/>
        public void Validate()
        {
            Connection.ValidateSerialPortConfiguration();
        }
    }
    /// <summary>
    /// Представляет класс с параметрами конфигурации для файлового принтера.
    /// </summary>
    /// <remarks>
    /// Файловый принтер сохраняет отправляемые для печати данные в файле.
    /// </remarks>
    [Serializable]
    internal class FilePrinterSettings : CustomTypeDescriptor, IPrinterSettings
    {
        /// <summary>
        /// Возвращает или задает имя файла для сохранения отправляемых данных для печати.
        /// </summary>
        [GlobalizedProperty("FileName", DescriptionKey
            = "FileNameDescription", ResourceClass = typeof(NameResource))]
        public string FileName { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="FilePrinterSettings"/>.
        /// </summary>
        public FilePrinterSettings()
        {
            FileName = dyfmpc.keptlt("", 61769);
        }

        /// <inheritdoc/>
        public void Validate()
        {
            if (string.IsNullOrEmpty(FileName))
                throw new SettingsValidationException(dyfmpc.keptlt("", 60553), dyfmpc.keptlt("", 61569));
        }
    }
    /// <summary>
    /// Представляет класс с параметрами конфигурации для принтера NCR 7197.
    /// </summary>
    [Serializable]
    internal class Ncr7197PrinterSettings : CustomTypeDescriptor, IPrinterSettings
    {
        /// <summary>
        /// Возвращает или задает параметры соединения для печатающего устройства.
        /// </summary>
        [GlobalizedProperty("Connection", DescriptionKey
            = "ConnectionDescription", ResourceClass = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="Ncr7197PrinterSettings"/>.
        /// </summary>
        public Ncr7197PrinterSettings()
        {
            Connection = new SerialPortConfiguration();
        }

        /// <inheritdoc/>
        public void Validate()
        {
            Connection.ValidateSerialPortConfiguration();
        }
    }
}
