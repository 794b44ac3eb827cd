namespace DradaRex.PrintModule.Devices.Enums
{
    /// <summary>Код ошибки устройства при исполнении документа печати</summary>
    internal enum DeviceErrorCodeEnum
    {
        /// <summary>Команда не поддерживается</summary>
        CommandNotSupported,

        /// <summary>Команда не к месту в документе</summary>
        WrongCommandSequence,

        /// <summary>Данные не помещаются в QR-код</summary>
        QR_EncodingDataTooLarge
    }
}
