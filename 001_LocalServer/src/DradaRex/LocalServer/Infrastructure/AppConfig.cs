using System;

namespace DradaRex.LocalServer.Infrastructure
{
    /// <summary>
    /// Настройки локального сервера: секция "config" файла appsettings.json
    /// </summary>
    public class AppConfig
    {
        /// <summary>Адрес облачного сервера (абсолютный URL)</summary>
        public string Host { get; set; }

        /// <summary>Порт, который слушает локальный сервер</summary>
        public int Port { get; set; }

        /// <summary>Слушать все адреса, а не только 127.0.0.1</summary>
        public bool LocalNetwork { get; set; }

        /// <summary>Не использовать системный прокси при обращении к облаку</summary>
        public bool DisableSystemProxy { get; set; }

        /// <summary>Время автоматического закрытия смены (чч:мм:сс); пусто - выключено</summary>
        public TimeSpan? AutoCloseShiftTime { get; set; }

        /// <summary>Время ожидания обычных запросов к облаку, секунд</summary>
        public int DefaultRequestTimeout { get; set; } = 15;

        /// <summary>Время ожидания фискальных запросов к облаку, секунд</summary>
        public int FiscalizationRequestTimeout { get; set; } = 15;

        /// <summary>Зашифрованный идентификатор приложения (схема Swagger)</summary>
        public string AppId { get; set; }

        /// <summary>Ключ шифрования строк настроек (AppId): 16, 24 или 32 байта</summary>
        public string TextProtectorKey { get; set; }
    }
}
