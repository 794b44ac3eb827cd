using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.Utils.Dictionaries;

namespace DradaRex.PrintModule.Core.Shtrih.Messages
{
    /// <summary>
    /// Команда ФР в виде сообщения печати, которое разбирают перехватчики чека (<see cref="Business.InterceptPrintInfo"/>).
    /// </summary>
    internal abstract class ShtrihPrintMessage
    {
    }

    /// <summary>Начало документа</summary>
    internal class DocumentStartMessage : ShtrihPrintMessage
    {
    }

    /// <summary>Конец документа: отрезка (0x25) после текстового документа</summary>
    internal class DocumentEndMessage : ShtrihPrintMessage
    {
    }

    /// <summary>Аннулирование чека (0x88)</summary>
    internal class CancelDocumentMessage : ShtrihPrintMessage
    {
    }

    /// <summary>Открытие чека (0x8D) с типом операции</summary>
    internal class OpenInfoPanel : DocumentStartMessage
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Закрытие панели документа с его заданием; в протоколе ФР команды нет</summary>
    internal class CloseInfoPanel : ShtrihPrintMessage
    {
        public Business.ReceiptJob Job { get; set; }
    }

    /// <summary>Строка чека (0x17, 0x2F)</summary>
    internal class StringMessage : ShtrihPrintMessage
    {
        public string Content { get; set; }
    }

    /// <summary>Строка жирным шрифтом (0x12)</summary>
    internal class WideStringMessage : ShtrihPrintMessage
    {
        public string Content { get; set; }
    }

    /// <summary>Первая строка, напечатанная вне чека: начало текстового документа</summary>
    internal class StartTextDocument : DocumentStartMessage
    {
        public string Text { get; set; }
    }

    /// <summary>Позиция: продажа, покупка, возврат продажи, возврат покупки (0x80–0x83)</summary>
    internal class PositionMessage : ShtrihPrintMessage
    {
        public OperationTypeEnum OperationType { get; set; }

        public string ProductName { get; set; }

        public decimal Price { get; set; }

        public decimal Quantity { get; set; }

        public decimal Sum { get; set; }

        /// <summary>Отдел; null — не задан (0)</summary>
        public Department Department { get; set; }

        /// <summary>Налоговые группы 1–4 (0 — нет)</summary>
        public byte[] Taxes { get; set; }

        /// <summary>Код товара или реквизиты, найденные в строках после позиции</summary>
        public string FiscalData { get; set; }
    }

    /// <summary>Скидка или надбавка</summary>
    internal class ModifierMessage : ShtrihPrintMessage
    {
        public ModifierTypeEnum ModifierType { get; set; }

        public decimal Sum { get; set; }

        public byte[] Taxes { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Скидка (0x86) или надбавка (0x87) на последнюю позицию</summary>
    internal class PositionModifierMessage : ModifierMessage
    {
    }

    /// <summary>Закрытие чека (0x85): оплаты 1–4, скидка на чек, налоги, текст</summary>
    internal class PrintFiscalEnd : DocumentEndMessage
    {
        /// <summary>Сумма оплат</summary>
        public decimal Sum { get; set; }

        /// <summary>Итог открытого чека ФР</summary>
        public decimal Total { get; set; }

        public List<decimal> Payments { get; set; }

        /// <summary>Скидка на чек, %</summary>
        public decimal Discount { get; set; }

        public byte[] Taxes { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Повтор документа (0x8C)</summary>
    internal class RepeatFiscalEnd : ShtrihPrintMessage
    {
    }

    /// <summary>Запрос результата документа: короткий запрос состояния (0x10) после закрытия чека</summary>
    internal class ResultQuery : ShtrihPrintMessage
    {
    }
}
