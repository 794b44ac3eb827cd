using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Elements;

namespace DradaRex.PrintModule.Core.Shtrih.Tokens
{
    /// <summary>Команда ФР в виде элемента печатного документа, который разбирают перехватчики печати текста (<see cref="Interceptor.PrintTextInterceptor"/>)</summary>
    internal interface IPrintToken
    {
    }

    /// <summary>Элемент с типом операции чека</summary>
    internal abstract class OperationPrintToken : IPrintToken
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class OpenReceiptPrintToken : OperationPrintToken
    {
    }

    /// <summary>Строка (0x17, 0x12, 0x2F)</summary>
    internal class FormatedStringPrintToken : IPrintToken
    {
        public string formatedString;
    }

    /// <summary>Позиция (0x80–0x83)</summary>
    internal class ItemPrintToken : OperationPrintToken
    {
        /// <summary>Налог позиции; null — налог по умолчанию</summary>
        public ITax Tax { get; set; }

        public object ProductInfo { get; set; }

        public decimal Price { get; set; }

        public decimal Amount { get; set; }

        public byte Department { get; set; }

        public string Name { get; set; }

        /// <summary>Наименование или код товара, найденные в строках после позиции</summary>
        public string Text { get; set; }
    }

    /// <summary>Сторно позиции. Команды ФР эмулятора в этот вид не переводятся</summary>
    internal class StornoItemPrintToken : ItemPrintToken
    {
    }

    /// <summary>Скидка (0x86)</summary>
    internal class DiscountPrintToken : IPrintToken
    {
        public decimal Percent { get; set; }

        public decimal Amount { get; set; }

        public byte Department { get; set; }

        public string Title { get; set; }
    }

    /// <summary>Сторно скидки. Команды ФР эмулятора в этот вид не переводятся</summary>
    internal class StornoDiscountPrintToken : DiscountPrintToken
    {
    }

    /// <summary>Оплата и закрытие чека (0x85)</summary>
    internal class PaymentPrintToken : IPrintToken
    {
        public byte Department { get; set; }

        public decimal Cash { get; set; }

        public List<decimal> Payments { get; set; }

        public int PaymentType { get; set; }

        public decimal Change { get; set; }

        public decimal Card { get; set; }

        public decimal Amount { get; set; }

        public decimal Total { get; set; }
    }

    /// <summary>Конец документа: отрезка (0x25)</summary>
    internal class CloseReceiptPrintToken : IPrintToken
    {
    }

    /// <summary>Комментарий в чеке. Команды ФР эмулятора его не дают</summary>
    internal class CommentPrintToken : IPrintToken
    {
        public string Comment { get; set; }
    }

    /// <summary>Значение реквизита</summary>
    internal class TokenValue
    {
        public string Value { get; set; }
    }

    /// <summary>Наименование товара отдельным элементом. Команды ФР эмулятора его не дают</summary>
    internal class ItemNamePrintToken : IPrintToken
    {
        public TokenValue Name { get; set; }
    }

    /// <summary>Реквизит позиции отдельным элементом. Команды ФР эмулятора его не дают</summary>
    internal class ItemAttributePrintToken : IPrintToken
    {
        public ItemAttribute Attribute { get; set; }
    }
}
