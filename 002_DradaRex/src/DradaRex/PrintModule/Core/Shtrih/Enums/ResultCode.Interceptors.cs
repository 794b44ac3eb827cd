namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Коды перехватчиков чека.
    /// </summary>
    internal sealed partial class ResultCode
    {
        /// <summary>Сообщение не разобрано: в этом месте документа перехватчик его не ждёт</summary>
        public static readonly ResultCode JsonDeserializationError = new ResultCode(0x33);

        /// <summary>Ошибка периферийного (печатающего) устройства</summary>
        public static readonly ResultCode GeneralError = new ResultCode(0x76);

        /// <summary>Печатать строку как есть</summary>
        public static readonly ResultCode PrintOriginal = new ResultCode(0x00);

        /// <summary>Выполнить команду как есть</summary>
        public static readonly ResultCode ContinueOriginal = new ResultCode(0x00);
    }
}
