namespace DradaRex.PrintModule.Core.LowFunctions
{
    /// <summary>
    /// Коды ошибок в ответах ФР.
    /// </summary>
    internal static class Messages
    {
        /// <summary>Ошибок нет</summary>
        public static readonly Message NoError = new Message(0x00);

        /// <summary>Порт с таким номером у ФР нет (некорректные параметры)</summary>
        public static readonly Message PortUnavailable = new Message(0x33);

        /// <summary>Сумма операции или налога не сходится с ценой и количеством (некорректные параметры)</summary>
        public static readonly Message SumMismatch = new Message(0x33);

        /// <summary>Параметр вне допустимого (отдел, которого у ФР нет)</summary>
        public static readonly Message InvalidParameter = new Message(0x33);

        /// <summary>Операция другого типа, чем открытый чек, или смена закрыта (команда не поддерживается в этом режиме)</summary>
        public static readonly Message PaymentTypeMismatch = new Message(0x73);

        internal sealed class Message
        {
            public Message(byte code)
            {
                Code = code;
            }

            public byte Code { get; private set; }
        }
    }

    /// <summary>
    /// Журнал команд ФР; пишет в журнал программы.
    /// </summary>
    internal static class Logger
    {
        public static void Debug(string message)
        {
            AppLog.WriteDebug("{0}", message);
        }
    }

    /// <summary>
    /// Строки ответа ФР в байтах кодировки устройства.
    /// </summary>
    internal static class BitConverterExtension
    {
        public static byte[] GetLittleBytes(string value, Shtrih.Base.DeviceMetrics metrics)
        {
            return System.Text.Encoding.GetEncoding(1251).GetBytes(value ?? "");
        }
    }
}
