namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Состояние документа ФР, в котором команда может выполняться и в которое она его переводит.
    /// </summary>
    internal enum MessageType
    {
        /// <summary>Смена открыта, документ не открыт</summary>
        Available,

        /// <summary>Смена закрыта</summary>
        SessionClosed,

        /// <summary>Чек закрыт и передан</summary>
        CheckPrinted,

        /// <summary>Чек аннулирован</summary>
        CheckCanceled,

        /// <summary>Открыт чек продажи</summary>
        OpenedSale,

        /// <summary>Открыт чек возврата продажи</summary>
        OpenedRefund,

        /// <summary>Открыт чек покупки</summary>
        OpenedOutcome,

        /// <summary>Открыт чек возврата покупки</summary>
        OpenedRececeOrOutcome,

        /// <summary>Открыт чек, в котором есть позиции</summary>
        OpenedNotEmpty,

        /// <summary>В любом состоянии</summary>
        Shtrih,

        /// <summary>Документ закрыт: то же, что закрытый чек</summary>
        Closed = CheckPrinted
    }

    /// <summary>
    /// Коды чековых команд ФР.
    /// </summary>
    internal static class CommandCode
    {
        public const ushort Sale = 0x80;
        public const ushort Outcome = 0x81;
        public const ushort Refund = 0x82;
        public const ushort Receece = 0x83;
        public const ushort Storno = 0x84;
        public const ushort CloseReceipt = 0x85;
        public const ushort CancelCheckCommand = 0x88;
        public const ushort CheckSubTotalCommand = 0x89;
        public const ushort ReprintInformationMessageCommand = 0x8C;
        public const ushort CloseCheckCommand = 0x8D;
        public const ushort LoadTlv = 0xFF4D;
        public const ushort MarkItemBind = 0xFF67;
    }
}
