namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;
    using System;

    /// <summary>
    /// Запрос статуса ФН
    /// </summary>
    /// <since>1.16</since>
    [Command(0xFF01, "Запрос статуса ФН", InterceptorType.None, "1.16")]
    class FiscalStorageStatusCommand : CommandHandler
    {
        public FiscalStorageStatusCommand(DeviceContext context, ProtocolFrame request)
            : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }

        [Flags]
        enum FiscalStateFlags : byte
        {
            None = 0x00,                                    // Нет признаков
            FiscalizationMode = 0x01,                       // Признак наличия режима фискализации
            OpenSessionMode = 0x02,                         // Признак наличия режима открытой смены
            CloseSessionMode = 0x04,                        // Признак наличия режима закрытой смены
            FiscalPrinterAccountingNumberFill = 0x08        // Признак заполнения архива ФП
        }

        enum TransportStateFlags : byte
        {
            Normal = 0x00,      // Все корректно, транспорт ФП пуст
            BufferFull = 0x01   // В транспорте ФП есть данные
        }
    }
}
