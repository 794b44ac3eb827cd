using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Тип параметра команды ФР.
    /// </summary>
    internal enum ParameterType
    {
        Byte,
        Origin,
        SlipDocument
    }

    /// <summary>
    /// Направление параметра команды ФР.
    /// </summary>
    internal enum ParameterKind
    {
        Input,
        Output
    }

    /// <summary>
    /// К какой логике относится команда ФР.
    /// </summary>
    internal enum CommandLogicType
    {
        StateRequest,
        DevCommand,
        DateConfirmation,
        NonFiscalPrintingExecute,
        NonFiscalPrintingNonExecute,
        AnyDocument
    }

    /// <summary>
    /// Состояние, в котором ФР остаётся после команды.
    /// </summary>
    internal enum AnswerCode
    {
        Ok,
        DateConfirmationNeeded,
        SessionIsCloseSessRestNeeded
    }

    /// <summary>
    /// Код ошибки в ответе ФР.
    /// </summary>
    internal sealed partial class ResultCode
    {
        /// <summary>Ошибок нет</summary>
        public static readonly ResultCode Ok = new ResultCode(0x00);

        /// <summary>Некорректные параметры в команде</summary>
        public static readonly ResultCode InvalidParameterValue = new ResultCode(0x33);

        /// <summary>Команда не поддерживается в данной реализации ФР</summary>
        public static readonly ResultCode CommandNotSupported = new ResultCode(0x37);

        /// <summary>Неверный пароль</summary>
        public static readonly ResultCode InvalidPassword = new ResultCode(0x4F);

        /// <summary>Смена открыта – операция невозможна</summary>
        public static readonly ResultCode ShiftOpened = new ResultCode(0x3C);

        /// <summary>Смена не открыта – операция невозможна</summary>
        public static readonly ResultCode ShiftNotOpened = new ResultCode(0x3D);

        /// <summary>Не хватает наличности в кассе</summary>
        public static readonly ResultCode NotEnoughCash = new ResultCode(0x46);

        /// <summary>Смена превысила 24 часа</summary>
        public static readonly ResultCode ShiftExpired = new ResultCode(0x4E);

        /// <summary>Нет транспортного соединения: облако отказало или недоступно</summary>
        public static readonly ResultCode ExchangeError = new ResultCode(0x11);

        /// <summary>Код ошибки ФР по ошибке облака</summary>
        public static ResultCode FromApiError(ApiErrorCode error)
        {
            switch (error)
            {
                case ApiErrorCode.NotEnoughCashInCashbox:
                case ApiErrorCode.NotEnoughMoney:
                    return NotEnoughCash;
                case ApiErrorCode.ShiftNotOpened:
                case ApiErrorCode.ShiftClosed:
                case ApiErrorCode.ShiftAlreadyClosed:
                    return ShiftNotOpened;
                case ApiErrorCode.ShiftExpired:
                case ApiErrorCode.ShiftIsOpenedMoreThan24Hours:
                case ApiErrorCode.ShiftPeriodExceed24HoursYouMustCloseShift:
                    return ShiftExpired;
                default:
                    return ExchangeError;
            }
        }

        private ResultCode(byte code)
        {
            Code = code;
        }

        public byte Code { get; private set; }
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Состояния ФР, от которых зависит команда.
    /// </summary>
    internal enum RequestFlags
    {
        OpenDocument,
        ShiftClosed,
        OpenCheck,
        RequireConnection,
        NoFiscalDay,
        PaperPresent,
        PrinterReady,
        ActiveDocument,
        FnReady,
        /// <summary>Смена должна быть открыта</summary>
        RequireSession,
        FiscalDay
    }

    /// <summary>
    /// Как поле команды лежит в кадре.
    /// </summary>
    internal enum DataContractTags
    {
        /// <summary>Двоичное число, младший байт первым</summary>
        BinaryReverse
    }
}
