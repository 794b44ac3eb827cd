using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Utils.Logging.Loggers;
using DradaRex.Constants.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace DradaRex.PrintModule.Core.Configuration
{
    /// <summary>
    /// Представляет класс для хранения конфигурации устройств служебной программы.
    /// </summary>
    [Serializable]
    internal class ApplicationSettings
    {
        /// <summary>
        /// Возвращает или задает словарь с настройками фискальных касс.
        /// </summary>
        public Dictionary<string, CashboxSettings> Cashboxes { get; set; }

        /// <summary>
        /// Возвращает или задает желаемые URL для прослушивания HTTP запросов.
        /// </summary>
        public string[] Hosts { get; set; }

        /// <summary>
        /// Возвращает или задает настройки прокси-сервера.
        /// </summary>
        public ProxyConfiguration Proxy { get; set; }

        /// <summary>
        /// Возвращает или задает уровень логгирования служебной программы.
        /// </summary>
        public LogLevel LogLevel { get; set; }

        /// <summary>
        /// Возвращает или задает параметр автоматического запуска с Windows.
        /// </summary>
        public bool Autorun { get; set; }

        /// <summary>
        /// Возвращает или задает текущий язык отображения вывода служебной программы.
        /// </summary>
        public Language Language { get; set; }

        /// <summary>
        /// Возвращает или задает папку, в которой сохраняются логи работы служебной программы.
        /// </summary>
        public string LogsFolder { get; set; }

        /// <summary>
        /// Возвращает или задает период времени в днях для хранения лог-файлов.
        /// </summary>
        public int LogsExpirationDays { get; set; }

        /// <summary>
        /// Возвращает или задает таймаут обработки сетевых запросов.
        /// </summary>
        public int NetworkTimeout { get; set; }

        /// <summary>
        /// Возвращает или задает желаемое время принудительного обновления.
        /// </summary>
        public TimeSpan? ForcedUpdateTime { get; set; }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="ApplicationSettings"/>.
        /// </summary>
        public ApplicationSettings()
        {
            Cashboxes = new Dictionary<string, CashboxSettings>();
            Hosts = new string[] { dyfmpc.keptlt("", 58147) };
            LogsExpirationDays = 90;
            LogLevel = LogLevel.Info;
            NetworkTimeout = 5000;
        }
    }
    /// <summary>
    /// Представляет структуру для хранения настроек конфигурации принтера.
    /// </summary>
    [Serializable]
    internal struct PrinterConfiguration
    {
        /// <summary>
        /// Возвращает или задает тип принтера.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PrinterTypeEnum Type { get; set; }

        /// <summary>
        /// Возвращает или задает соответствующие типу дополнительные свойства для соединения с принтером.
        /// </summary>
        public IPrinterSettings Properties { get; set; }
    }
    /// <summary>
    /// Представляет класс для хранения настроек соединения с эмулятором.
    /// </summary>
    [Serializable]
    internal class EmulatorConfiguration
    {
        /// <summary>
        /// Возвращает или задает модель эмулятора.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EmulatorModelEnum Model { get; set; }

        /// <summary>
        /// Возвращает или задает имя порта.
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// Возвращает или задает скорость передачи данных.
        /// </summary>
        public BaudRates BaudRate { get; set; }

        /// <summary>
        /// Возвращает или задает таймаут получения ответа.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Возвращает или задает имя порта для исходящих данных эмулятора.
        /// </summary>
        public string OutPortName { get; set; }

        /// <summary>
        /// Возвращает или задает параметр сброса нумерации чеков по достижении 9999.
        /// </summary>
        public bool ResetDocumentNumberOn9999 { get; set; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, следует ли мгновенно обрабатывать запросы при формировании ответа.
        /// </summary>
        public bool? ImmediateResponse { get; set; }

        /// <summary>
        /// Возвращает или задает настроенную версию протокола ФР.
        /// </summary>
        public string ProtocolVersion { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="EmulatorConfiguration"/>.
        /// </summary>
        public EmulatorConfiguration()
        {
            ProtocolVersion = dyfmpc.keptlt("", 58988);
        }
    }
    /// <summary>
    /// Представляет структуру для хранения параметров соединения прокси-сервера.
    /// </summary>
    [Serializable]
    internal struct ProxyConfiguration
    {
        /// <summary>
        /// Возвращает или задает параметр использования прокси-сервера.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Возвращает или задает адрес прокси-сервера.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Возвращает или задает имя пользователя для доступа к прокси-серверу.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Возвращает или задает пароль для доступа к прокси-серверу.
        /// </summary>
        public string Password { get; set; }
    }
    /// <summary>
    /// Представляет класс для хранения настраиваемого отображения печатных форм при использовании эмулятора.
    /// </summary>
    [Serializable]
    public class PrintingFormatSettings
    {
        /// <summary>
        /// Возвращает или задает параметр печати наименования секций.
        /// </summary>
        public bool PrintSectionText { get; set; }

        /// <summary>
        /// Возвращает или задает параметр печати отметок предметов расчета.
        /// </summary>
        public bool PrintMarkText { get; set; }

        /// <summary>
        /// Возвращает или задает параметр скрытия модификаторов предметов расчета без указанного текста.
        /// </summary>
        public bool HideModifiersWithoutText { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="PrintingFormatSettings"/>.
        /// </summary>
        public PrintingFormatSettings()
        {
            PrintSectionText = true;
            PrintMarkText = false;
            HideModifiersWithoutText = false;
        }
    }
    /// <summary>
    /// Представляет объект для хранения настроек устройств подключения.
    /// </summary>
    [Serializable]
    internal struct DevicesConfiguration
    {
        /// <summary>
        /// Возвращает или задает настройки соединения с принтером.
        /// </summary>
        public PrinterConfiguration Printer { get; set; }
    }
    /// <summary>
    /// Представляет класс для хранения настроек фискальной кассы.
    /// </summary>
    [Serializable]
    internal class CashboxSettings
    {
        /// <summary>
        /// Возвращает или задает тип использования интерцептора.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public InterceptorType Interceptor { get; set; }

        /// <summary>
        /// Возвращает или задает настройки эмулятора Штриха.
        /// </summary>
        public EmulatorConfiguration Emulator { get; set; }

        /// <summary>
        /// Возвращает или задает настройки устройств соединения.
        /// </summary>
        public DevicesConfiguration Devices { get; set; }

        /// <summary>
        /// Возвращает или задает настройки фискализации.
        /// </summary>
        public FiscalizationSettings Fiscalization { get; set; }

        /// <summary>
        /// Возвращает или задает параметр автоматического подключения устройства при открытии служебной программы.
        /// </summary>
        public bool AutoStart { get; set; }

        /// <summary>
        /// Возвращает или задает настройку интерцептора для отображения печатной формы в эмуляторе.
        /// </summary>
        public PrintingFormatSettings Printing { get; set; }

        /// <summary>
        /// Возвращает или задает размер QR-кодов на печатной форме.
        /// </summary>
        public QRSizeEnum QRSize { get; set; }

        /// <summary>
        /// Создает экземпляр класса <see cref="CashboxSettings"/>.
        /// </summary>
        public CashboxSettings()
        {
            QRSize = QRSizeEnum.Medium;
            Emulator = new EmulatorConfiguration();
        }
    }
    /// <summary>
    /// Представляет структуру для хранения настроек фискализации.
    /// </summary>
    [Serializable]
    internal struct FiscalizationSettings
    {
        /// <summary>
        /// Возвращает или задает логин.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Возвращает или задает пароль.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Возвращает или задает сопоставление типов оплат.
        /// </summary>
        public PaymentsMapping PaymentsMapping { get; set; }

        /// <summary>
        /// Возвращает или задает текст единицы измерения.
        /// </summary>
        [Obsolete("Will be removed after 3.10.6. Use UnitCode instead")]
        public string UnitText { get; set; }

        /// <summary>
        /// Возвращает или задает код единицы измерения.
        /// </summary>
        public long? UnitCode { get; set; }
    }
    /// <summary>
    /// Представляет структуру для хранения сопоставления типа оплаты.
    /// </summary>
    [Serializable]
    internal struct PaymentMapping
    {
        /// <summary>
        /// Возвращает или задает тип оплаты.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PaymentTypeEnum Type { get; set; }

        /// <summary>
        /// Возвращает или задает текст.
        /// </summary>
        public string Text { get; set; }
    }
    /// <summary>
    /// Представляет класс для хранения сопоставлений типов оплат.
    /// </summary>
    [Serializable]
    internal class PaymentsMapping
    {
        public PaymentMapping PaymentType2 { get; set; }

        public PaymentMapping PaymentType3 { get; set; }

        public PaymentMapping PaymentType4 { get; set; }
    }
}
