using System;
using System.ComponentModel;
using System.Linq;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Resources;
using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Настройки соединения с последовательным портом RS-232
    /// </summary>
    [Serializable]
    public class SerialPortConfiguration : UnicodeConfiguration
    {
        ///<summary>
        ///Название Com порта
        ///</summary>
        [GlobalizedProperty("PortName",
            descriptionResourceKey = "PortNameDescription",
            resourceType = typeof(NameResource))]
        [TypeConverter(typeof(PortNameConverter))]
        public string PortName { get; set; }

        /// <summary>
        /// Скорость в бодах
        /// </summary>
        [GlobalizedProperty("BaudRate",
            descriptionResourceKey = "BaudRateDescription",
            resourceType = typeof(NameResource))]
        [TypeConverter(typeof(BaudRateConverter))]
        [DefaultValue(BaudRates.Speed115200)]
        public BaudRates BaudRate { get; set; }

        /// <summary>
        /// Сигнал DTR перед открытием  включен/запрещен
        /// </summary>
        [DisplayName(@"DTR\DSR")]
        [Browsable(false)]
        public bool DtrEnable { get; set; }

        /// <summary>
        /// Тайм-аут доступа к устройству
        /// </summary>
        [GlobalizedProperty("Timeout",
            descriptionResourceKey = "TimeoutDescription",
            resourceType = typeof(NameResource))]
        [DefaultValue(1000)]
        public int Timeout { get; set; }

        /// <summary>
        /// Тайм-аут доступа к устройству
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public SerialPortConfiguration()
        {
            CommandTimeout = 500;
            Timeout = 1000;
            DtrEnable = true;
            BaudRate = BaudRates.Speed115200;
        }


        #region Overrides of Configuration

        public override string ToString()
        {
            return string.Format(CommonResource.ConnectionToString, PortName, BaudRate, Timeout);
        }

        #endregion

        private byte _sequenceByte;

        /// <summary>Номер следующего кадра порта (SerialPortWrapper): 0x20…0x7F по кругу</summary>
        public byte GetSequenceByte()
        {
            _sequenceByte = (byte)(_sequenceByte < 0x20 || _sequenceByte >= 0x7F ? 0x20 : _sequenceByte + 1);
            return _sequenceByte;
        }

        public void Validate()
        {
            if (string.IsNullOrEmpty(PortName))
                throw new Exception("Не выбрал последовательный порт");

            if (!System.IO.Ports.SerialPort.GetPortNames().Contains(PortName))
                throw new Exception("COM-порт " + PortName + " не доступен");

            if (Timeout <= 5)
                throw new Exception("Задержка не может быть меньше 5-и миллисекунд");
        }

    }
}
