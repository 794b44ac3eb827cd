using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Emulation
{
    /// <summary>Запрос к устройству эмулятора: команда ФР в виде, который разбирает перехватчик по шаблону</summary>
    internal interface IWriteable
    {
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class OpenReceipt : IWriteable
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Строка печати (0x17, 0x12, 0x2F)</summary>
    internal class PrintText : IWriteable
    {
        public string Text { get; set; }
    }

    /// <summary>Позиция или её сторно: поля команд 0x80–0x84</summary>
    internal abstract class PositionData : IWriteable
    {
        public OperationTypeEnum OperationType { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        /// <summary>Налоговая группа; null — без налога</summary>
        public TaxRow Tax { get; set; }

        public string Text { get; set; }

        public byte Department { get; set; }

        public string Name { get; set; }

        /// <summary>Код товара</summary>
        public string Code { get; set; }
    }

    /// <summary>Позиция (0x80–0x83)</summary>
    internal class Sale : PositionData
    {
    }

    /// <summary>Сторно позиции (0x84)</summary>
    internal class Storno : PositionData
    {
    }

    /// <summary>Скидка или надбавка: сумма, налоги</summary>
    internal abstract class ModifierData : IWriteable
    {
        public decimal Amount { get; set; }

        public string Text { get; set; }

        public byte Department { get; set; }

        public byte[] Taxes { get; set; }
    }

    /// <summary>Скидка (0x86)</summary>
    internal class Discount : ModifierData
    {
    }

    /// <summary>Надбавка (0x87)</summary>
    internal class Markup : ModifierData
    {
    }

    /// <summary>Закрытие чека (0x85)</summary>
    internal class CloseReceipt : IWriteable
    {
        public CloseReceipt()
        {
            Payments = new List<PaymentMapping>();
        }

        public string Text { get; set; }

        public byte Department { get; set; }

        public decimal Change { get; set; }

        public decimal Total { get; set; }

        /// <summary>Налоговые группы 1–4</summary>
        public byte[] TaxSums { get; set; }

        /// <summary>Скидка на чек, %</summary>
        public decimal Discount { get; set; }

        public List<PaymentMapping> Payments { get; private set; }

        public void SetPayments(PaymentMapping[] payments)
        {
            Payments = payments.ToList();
        }
    }

    /// <summary>Аннулирование чека (0x88)</summary>
    internal class CancelReceipt : IWriteable
    {
    }

    /// <summary>Штамп документа; в протоколе ФР команды нет</summary>
    internal class SetStamping : IWriteable
    {
        public string Stamp { get; set; }
    }

    /// <summary>Реквизит TLV; в протоколе эмулятора команды нет</summary>
    internal class TlvData : IWriteable
    {
        public object Tag { get; set; }
    }

    /// <summary>Код товара, переданный отдельно от строк; в протоколе эмулятора команды нет</summary>
    internal class ProductCodeData : IWriteable
    {
        public ProductCode Code { get; set; }
    }

    internal class ProductCode
    {
        public string Value { get; set; }
    }

    /// <summary>Код товара в реквизите TLV</summary>
    internal class ProductCodeTag
    {
        public ProductCode Code { get; set; }
    }

    /// <summary>Код маркировки байтами в реквизите TLV</summary>
    internal class RawCodeTag
    {
        public byte[] Data { get; set; }
    }

    /// <summary>Оплата чека: тип оплаты ФР и сумма</summary>
    internal class PaymentMapping
    {
        public PaymentTypeRow PaymentType { get; set; }

        public decimal Sum { get; set; }

        public decimal Amount { get; set; }
    }

    /// <summary>Тип оплаты ФР 1–4 (1 — наличные)</summary>
    internal class PaymentTypeRow
    {
        public int Number { get; set; }
    }

    /// <summary>Типы оплат ФР 1–4</summary>
    internal class PaymentTypeTable : List<PaymentTypeRow>
    {
        public PaymentTypeTable()
        {
            AddRange(Enumerable.Range(1, 4).Select(number => new PaymentTypeRow { Number = number }));
        }
    }

    /// <summary>Налоговая группа ФР 1–4</summary>
    internal class TaxRow
    {
        public byte Number { get; set; }
    }

    /// <summary>Налоговые группы ФР 1–4</summary>
    internal class TaxTable : List<TaxRow>
    {
        public TaxTable()
        {
            AddRange(Enumerable.Range(1, 4).Select(number => new TaxRow { Number = (byte)number }));
        }
    }

    /// <summary>Позиция или её сторно, которые перехватчик передаёт кассе</summary>
    internal class PositionNotification
    {
        public OperationTypeEnum OperationType { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public TaxRow Tax { get; set; }

        public string Text { get; set; }

        public byte Department { get; set; }

        public string Name { get; set; }

        public string ProductCode { get; set; }

        public bool IsStorno { get; set; }
    }

    /// <summary>Скидка или надбавка, которые перехватчик передаёт кассе</summary>
    internal class DiscountNotification
    {
        public bool IsMarkup { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        public decimal Amount { get; set; }

        public string Text { get; set; }

        public byte Department { get; set; }

        public byte[] Taxes { get; set; }
    }

    internal class CancelNotification
    {
        public OperationTypeEnum OperationType { get; set; }

        public int ReceiptNumber { get; set; }
    }

    internal class CloseNotification
    {
        public OperationTypeEnum OperationType { get; set; }

        public byte Department { get; set; }

        public decimal Change { get; set; }

        public PaymentMapping[] Payments { get; set; }

        public decimal Total { get; set; }

        public byte[] TaxSums { get; set; }

        public decimal Sum { get; set; }

        public string Text { get; set; }

        public decimal Discount { get; set; }
    }

    /// <summary>Коды ответа, которыми перехватчик по шаблону отвергает команду</summary>
    internal static class AlertCode
    {
        public static readonly ResultCode UnsupportedCommand = ResultCode.CommandNotSupported;

        public static readonly ResultCode InvalidCommandSequence = ResultCode.InvalidParameterValue;

        public static readonly ResultCode Critical_ICR_Or_PC = ResultCode.GeneralError;
    }

    /// <summary>Перехватчик отверг команду: ФР отвечает кодом ошибки</summary>
    internal class FiscalException : Commands.ShtrihCommandException
    {
        public FiscalException(ResultCode code, string message)
            : base(code, message)
        {
        }
    }

    /// <summary>Таблица переходов перехватчика по шаблону: Peek — состояние после события, Fire — переход</summary>
    internal class EnumerationStateMachine<TState, TFlag> : StateMachine<TState, TFlag>
    {
        public EnumerationStateMachine(TState initial)
            : base(initial)
        {
        }

        public TState Current
        {
            get { return State; }
        }

        public void RegisterTransition(TFlag flag, TState source, TState target)
        {
            Permit(flag, source, target);
        }

        public TState Peek(TFlag flag)
        {
            return base.Fire(flag);
        }

        public new void Fire(TFlag flag)
        {
            Commit(flag);
        }
    }

    /// <summary>Код маркировки из байтов реквизита</summary>
    internal static class CodeConverter
    {
        public static string ToText(byte[] data)
        {
            return data == null ? null : Encoding.ASCII.GetString(data);
        }
    }

    /// <summary>Оплаты из текста закрытия чека: пары «сумма-тип» (тип 1–4), как строки оплат</summary>
    internal static class PaymentParser
    {
        private static readonly Regex Payment = new Regex(@"(?<sum>\d+(?:[.,]\d+)?)-(?<type>[1-4])\b");

        public static PaymentMapping[] Parse(string text)
        {
            var types = new PaymentTypeTable();
            return Payment.Matches(text ?? string.Empty).Cast<Match>().Select(match => new PaymentMapping
            {
                PaymentType = types[int.Parse(match.Groups["type"].Value) - 1],
                Sum = decimal.Parse(match.Groups["sum"].Value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture)
            }).Select(payment => { payment.Amount = payment.Sum; return payment; }).ToArray();
        }
    }
}
