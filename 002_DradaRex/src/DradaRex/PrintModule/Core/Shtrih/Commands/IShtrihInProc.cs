using DradaRex.PrintModule.Core.Shtrih.Core;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// ФР, на котором выполняются чековые команды: чтение параметров запроса, построение ответа,
    /// состояние чека и смены, сведения о ФР.
    /// </summary>
    internal interface IShtrihInProc
    {
        /// <summary>Коды ошибок, которыми ФР отвечает на команды не в том режиме</summary>
        ShtrihByteConstants ByteConstants { get; }

        /// <summary>Смена открыта дольше 24 часов: до её закрытия чек не открывается</summary>
        bool IsSessionNeedFiscalization { get; }

        /// <summary>Сведения о ФР</summary>
        ShtrihClientInfo ClientInfo { get; }

        /// <summary>Состояние чека и смены</summary>
        DeviceState DeviceState { get; }

        /// <summary>Длина ответа, заданная кадром</summary>
        int LenReply { get; }

        byte GetByte();

        /// <summary>Денежная сумма в count байтах (младший первым)</summary>
        decimal GetMoney(int count);

        /// <summary>Оставшиеся байты параметров</summary>
        byte[] GetByteArray();

        Core.DeviceEmulator Append(byte value);
    }

    /// <summary>
    /// Коды ошибок ФР для команд, выполняемых не в том режиме.
    /// </summary>
    internal class ShtrihByteConstants
    {
        public ShtrihByteConstants()
        {
            ValueCodeByte = new ValueCodeBytes();
        }

        public ValueCodeBytes ValueCodeByte { get; private set; }
    }

    internal class ValueCodeBytes
    {
        /// <summary>Смена превысила 24 часа: нужен отчёт с гашением</summary>
        public Enums.ResultCode MustPerformX
        {
            get { return Enums.ResultCode.ShiftExceeded24Hours; }
        }

        /// <summary>Команда не поддерживается в данном режиме</summary>
        public Enums.ResultCode InvalidMode
        {
            get { return Enums.ResultCode.InvalidMode; }
        }
    }

    /// <summary>
    /// Сведения о ФР для чековых команд.
    /// </summary>
    internal class ShtrihClientInfo
    {
        private readonly ShtrihDevice _device;

        public ShtrihClientInfo(ShtrihDevice device)
        {
            _device = device;
            ShtrihPrinter = new ShtrihPrinterInfo(device.DeviceState.CasheboxManager.StatePOS);
        }

        public ShtrihPrinterInfo ShtrihPrinter { get; private set; }

        /// <summary>Значение поля таблицы 1 ФР по коду поля</summary>
        public int this[string code]
        {
            get
            {
                var record = _device.Tables == null ? null : _device.Tables[1] as ShtrihRecord;
                return record == null ? 0 : record[code];
            }
        }
    }

    internal class ShtrihPrinterInfo
    {
        public ShtrihPrinterInfo(StatePOS statePos)
        {
            ShtrihV = statePos;
        }

        /// <summary>Аннулирование чека закрывает документ, а не возвращает ФР в прежнее состояние</summary>
        public bool CloseOnCancel { get; set; }

        /// <summary>Денежные суммы ФР</summary>
        public StatePOS ShtrihV { get; private set; }
    }

    /// <summary>
    /// Данные ответа чековой команды.
    /// </summary>
    internal static class ShtrihInProcExtensions
    {
        /// <summary>Собранные данные ответа</summary>
        public static byte[] GetBuffer(this Core.DeviceEmulator device)
        {
            return device.Append();
        }

        /// <summary>Добавляет байты</summary>
        public static Core.DeviceEmulator Append(this Core.DeviceEmulator device, byte[] value)
        {
            foreach (var b in value)
                device.Append(b);
            return device;
        }

        /// <summary>Добавляет 2 байта (младший первым)</summary>
        public static Core.DeviceEmulator Append(this Core.DeviceEmulator device, short value)
        {
            return device.Append((ushort)value);
        }
    }
}
