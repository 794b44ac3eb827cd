using System;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Modes
{
    /// <summary>
    /// Запрос режима с телом запроса.
    /// </summary>
    abstract class ModeRequest<TRequest> : ModeRequest where TRequest : RequestBody
    {
        protected ModeRequest(Core core, Frame request) : base(core, request)
        {
        }

        /// <summary>Поля запроса, прочитанные запросом (тело вида TRequest)</summary>
        public RequestBody Body { get; protected set; }
    }

    /// <summary>Тело запроса</summary>
    internal class RequestBody
    {
    }

    /// <summary>Тело запроса по чеку: тип документа</summary>
    internal class ReceiptRequestBody : RequestBody
    {
        public byte DocumentType { get; set; }
    }

    /// <summary>Итог операции: байт ошибки ответа</summary>
    internal class OperationResult
    {
        public byte ErrorCode { get; set; }
    }

    /// <summary>Запись журнала о внесении или выплате</summary>
    internal class CloseTransactionLogData
    {
        public MoneyPlacementTypeEnum Type { get; set; }

        public decimal Sum { get; set; }

        public DateTime TimeStamp { get; set; }
    }

    /// <summary>Запрос, который печатает</summary>
    internal interface IPrintingRequest
    {
        /// <summary>Может выполняться, пока идёт печать</summary>
        bool CanExecuteWhilePrinting { get; }
    }

    /// <summary>Журнал запросов режимов; пишет в журнал программы</summary>
    internal static class EventLogger
    {
        public static void Info(string message)
        {
            AppLog.WriteInfo("{0}", message);
        }

        public static void Warn(string message)
        {
            AppLog.WriteWarning("{0}", message);
        }
    }
}
