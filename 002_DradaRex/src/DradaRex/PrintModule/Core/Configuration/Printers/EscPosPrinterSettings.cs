using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Drawing.Printing;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.Utils.UI.PropertyGrid;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.Configuration.Printers
{
    /// <summary>
    /// Представляет класс с параметрами конфигурации для COM EscPos принтера.
    /// </summary>
    /// <remarks>
    /// EscPos принтер представляет из себя печатающее устройство соединяемое через COM порт.
    /// </remarks>
    [Serializable]
    internal class SerialEscPosPrinterSettings : CustomTypeDescriptor, IPrinterSettings
    {
        /// <summary>
        /// Возвращает или задает параметры соединения для печатающего устройства.
        /// </summary>
        [GlobalizedProperty("Connection", DescriptionKey
            = "ConnectionDescription", ResourceClass = typeof(NameResource))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SerialPortConfiguration Connection { get; set; }

        /// <summary>
        /// Возвращает или задает таймаут открытия буфера печати в мс.
        /// </summary>
        [GlobalizedProperty("BufferTimeout", DescriptionKey
            = "BufferTimeoutDescription", ResourceClass = typeof(NameResource))]
        [DefaultValue(0)]
        public int BufferTimeoutInMs { get; set; }

        /// <summary>
        /// Возвращает или задает модель EscPos принтера.
        /// </summary>
        [GlobalizedProperty("Model", DescriptionKey
            = "ModelDescription", ResourceClass = typeof(NameResource))]
        [TypeConverter(typeof(EscPosModelConverter))]
        public EscPosPrinterDescriptionBase Model { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="SerialEscPosPrinterSettings"/>.
        /// </summary>
        public SerialEscPosPrinterSettings()
        {
            Connection = new SerialPortConfiguration();
            BufferTimeoutInMs = 0;
        }

        /// <inheritdoc/>
        public void Validate()
        {
            Connection.ValidateSerialPortConfiguration();

            if (Model == null)
                throw new SettingsValidationException(dyfmpc.keptlt("", 58522), dyfmpc.keptlt("", 58361));
        }
    }
    /// <summary>
    /// Представляет класс с параметрами конфигурации для USB EscPos принтера.
    /// </summary>
    /// <remarks>
    /// EscPos принтер представляет из себя печатающее устройство соединяемое через USB порт.
    /// </remarks>
    [Serializable]
    internal class UsbEscPosPrinterSettings : CustomTypeDescriptor, IPrinterSettings
    {
        /// <summary>
        /// Возвращает или задает имя принтера из системного списка стандартных принтеров,
        /// совместимыми с <see cref="PrintDocument"/>.
        /// </summary>
        [GlobalizedProperty("Printer", DescriptionKey
            = "PrinterDescription", ResourceClass = typeof(NameResource))]
        [TypeConverter(typeof(PrinterTypeConverter))]
        public string PrinterPath { get; set; }

        /// <summary>
        /// Возвращает или задает таймаут открытия буфера печати в мс.
        /// </summary>
        [GlobalizedProperty("BufferTimeout", DescriptionKey
            = "BufferTimeoutDescription", ResourceClass = typeof(NameResource))]
        [DefaultValue(200)]
        public int BufferTimeoutInMs { get; set; }

        /// <summary>
        /// Возвращает или задает модель EscPos принтера.
        /// </summary>
        [GlobalizedProperty("Model", DescriptionKey
            = "ModelDescription", ResourceClass = typeof(NameResource))]
        [TypeConverter(typeof(EscPosModelConverter))]
        public EscPosPrinterDescriptionBase Model { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="UsbEscPosPrinterSettings"/>.
        /// </summary>
        public UsbEscPosPrinterSettings()
        {
            BufferTimeoutInMs = 200;
        }
        
        /// <inheritdoc/>
        public void Validate()
        {
            if (RuntimePlatform.IsRunningOnMono)
            {
                if (string.IsNullOrEmpty(PrinterPath))
                    throw new SettingsValidationException(dyfmpc.keptlt("", 57788), dyfmpc.keptlt("", 62712));
            }
            else if (!System.Drawing.Printing.PrinterSettings.InstalledPrinters.OfType<string>().Contains(PrinterPath))
            {
                throw new SettingsValidationException(dyfmpc.keptlt("", 58895) + PrinterPath + dyfmpc.keptlt("", 63430), dyfmpc.keptlt("", 62712));
            }
            
            if (Model == null)
                throw new SettingsValidationException(dyfmpc.keptlt("", 58522), dyfmpc.keptlt("", 58361));
        }
    }
}
