using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Base;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Emulation
{
    /// <summary>
    /// Перехватчик работы с Фронтол
    /// </summary>
    [Interceptor(InterceptorType.FrontolV3Template)]
    internal class InterceptorFrontolV3Template : InterceptorTemplate
    {
        #region .Types

        /// <summary>
        /// Определяет текущее состояние перехватчика
        /// </summary>
        private enum InterceptorState
        {
            Created, Opened, OpenedBySale, SaleRegistered, StornoRegistered, DiscountApplied, MarkupApplied,
            Closed, Canceled, TextBlock
        }

        /// <summary>
        /// Определяет тип полученной команды
        /// </summary>
        internal enum InterceptorFlags
        {
            OpenReceipt, Sale, Storno, Markup, Discount, CloseReceipt, CancelReceipt, Unknown, Text, IgnoredText,
            PaymentLine, Unsupported, ProductCode, TextBlockStart, Stamping, RawCode, CodeContinuation, CodeLine
        }

        /// <summary>
        /// Режим чтения кода товара из печатаемого текста
        /// </summary>
        internal enum CodeReadingMode
        {
            Single,
            Multiline
        }
        #endregion .Types

        private readonly EnumerationStateMachine<InterceptorState, InterceptorFlags> stateMachine;
        protected OperationTypeEnum operationType;
        private readonly Regex sumRe, onBarcodeBrxInterceptorRe, taxSum;

        private string completeText;

        private List<PaymentMapping> payments;
        private string pendingProductCode;
        private CodeReadingMode codeReadingMode;

        public InterceptorFrontolV3Template(EmulatorState state)
            : base(state)
        {
            payments = new List<PaymentMapping>(4);
            sumRe = new Regex(@"(СУММА \d+\Z)");
            onBarcodeBrxInterceptorRe = new Regex("(MaskedBarcode:\"(.*)\"\n)");
            taxSum = new Regex(@"^(.+)-(\d+)$");

            codeReadingMode = CodeReadingMode.Single;
            stateMachine = new EnumerationStateMachine<InterceptorState, InterceptorFlags>(InterceptorState.Created);
            stateMachine.RegisterTransition(InterceptorFlags.OpenReceipt, InterceptorState.Created, InterceptorState.Opened);
            stateMachine.RegisterTransition(InterceptorFlags.TextBlockStart, InterceptorState.Created, InterceptorState.Created);
            stateMachine.RegisterTransition(InterceptorFlags.TextBlockStart, InterceptorState.Opened, InterceptorState.TextBlock);
            stateMachine.RegisterTransition(InterceptorFlags.TextBlockStart, InterceptorState.SaleRegistered, InterceptorState.TextBlock);
            stateMachine.RegisterTransition(InterceptorFlags.TextBlockStart, InterceptorState.DiscountApplied, InterceptorState.TextBlock);
            stateMachine.RegisterTransition(InterceptorFlags.TextBlockStart, InterceptorState.TextBlock, InterceptorState.TextBlock);
            stateMachine.RegisterTransition(InterceptorFlags.TextBlockStart, InterceptorState.StornoRegistered, InterceptorState.TextBlock);
            stateMachine.RegisterTransition(InterceptorFlags.TextBlockStart, InterceptorState.MarkupApplied, InterceptorState.TextBlock);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.TextBlock, InterceptorState.SaleRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.Created, InterceptorState.OpenedBySale);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.Opened, InterceptorState.SaleRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.OpenedBySale, InterceptorState.SaleRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.SaleRegistered, InterceptorState.SaleRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.StornoRegistered, InterceptorState.SaleRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.DiscountApplied, InterceptorState.SaleRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Sale, InterceptorState.MarkupApplied, InterceptorState.SaleRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Discount, InterceptorState.TextBlock, InterceptorState.DiscountApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Discount, InterceptorState.SaleRegistered, InterceptorState.DiscountApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Discount, InterceptorState.OpenedBySale, InterceptorState.DiscountApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Discount, InterceptorState.MarkupApplied, InterceptorState.DiscountApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Discount, InterceptorState.DiscountApplied, InterceptorState.DiscountApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Storno, InterceptorState.TextBlock, InterceptorState.StornoRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Storno, InterceptorState.SaleRegistered, InterceptorState.StornoRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Storno, InterceptorState.OpenedBySale, InterceptorState.StornoRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Storno, InterceptorState.StornoRegistered, InterceptorState.StornoRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Storno, InterceptorState.MarkupApplied, InterceptorState.StornoRegistered);
            stateMachine.RegisterTransition(InterceptorFlags.Markup, InterceptorState.TextBlock, InterceptorState.MarkupApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Markup, InterceptorState.SaleRegistered, InterceptorState.MarkupApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Markup, InterceptorState.OpenedBySale, InterceptorState.MarkupApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Markup, InterceptorState.DiscountApplied, InterceptorState.MarkupApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Markup, InterceptorState.MarkupApplied, InterceptorState.MarkupApplied);
            stateMachine.RegisterTransition(InterceptorFlags.Markup, InterceptorState.StornoRegistered, InterceptorState.MarkupApplied);
            stateMachine.RegisterTransition(InterceptorFlags.CloseReceipt, InterceptorState.TextBlock, InterceptorState.Closed);
            stateMachine.RegisterTransition(InterceptorFlags.CloseReceipt, InterceptorState.SaleRegistered, InterceptorState.Closed);
            stateMachine.RegisterTransition(InterceptorFlags.CloseReceipt, InterceptorState.DiscountApplied, InterceptorState.Closed);
            stateMachine.RegisterTransition(InterceptorFlags.CloseReceipt, InterceptorState.OpenedBySale, InterceptorState.Closed);
            stateMachine.RegisterTransition(InterceptorFlags.CloseReceipt, InterceptorState.StornoRegistered, InterceptorState.Closed);
            stateMachine.RegisterTransition(InterceptorFlags.CloseReceipt, InterceptorState.MarkupApplied, InterceptorState.Closed);
            stateMachine.RegisterTransition(InterceptorFlags.CancelReceipt, InterceptorState.Created, InterceptorState.Canceled);
            State.Device.GetRegister("StampingReceived").Write(BitConverter.GetBytes(1));
        }

        public override void ProcessData(IWriteable data)
        {
            try
            {
                var flag = GetFlagBasedOnCurrentData(data);
                if (flag != InterceptorFlags.CodeContinuation)
                    codeReadingMode = CodeReadingMode.Single;

                switch (flag)
                {
                    case InterceptorFlags.Stamping:
                        CheckOn((SetStamping)data);
                        return;
                    case InterceptorFlags.CancelReceipt:
                        stateMachine.Reset(InterceptorState.Created);
                        break;
                    case InterceptorFlags.Unknown:
                        return;
                    case InterceptorFlags.Text:
                        if (stateMachine.Current == InterceptorState.TextBlock)
                            completeText = string.Concat(completeText, ((PrintText)data).Text, "\n");
                        return;
                    case InterceptorFlags.IgnoredText:
                        return;
                    case InterceptorFlags.PaymentLine:
                        if (State.Device["StampingReceived"] != 1)
                            Exit(AlertCode.Critical_ICR_Or_PC, "Непредвиденный вызов stampingReceived.");

                        CheckOn(((PrintText)data).Text);
                        return;
                    case InterceptorFlags.ProductCode:
                        CheckOnProductCode(data);
                        return;
                    case InterceptorFlags.CodeLine:
                        CheckOn((PrintText)data);
                        return;
                    case InterceptorFlags.CodeContinuation:
                        CheckOnCodeContinuation((PrintText)data);
                        return;
                    case InterceptorFlags.RawCode:
                        CheckOn((TlvData)data);
                        return;
                    case InterceptorFlags.Unsupported:
                        Exit(AlertCode.UnsupportedCommand);
                        break;
                }

                switch (stateMachine.Peek(flag))
                {
                    case InterceptorState.Opened:
                        operationType = ((OpenReceipt)data).OperationType;
                        State.Device.Publisher.Start();
                        break;
                    case InterceptorState.OpenedBySale:
                        operationType = ((Sale)data).OperationType;
                        State.Device.Publisher.Start();
                        CheckOn((Sale)data);
                        break;
                    case InterceptorState.TextBlock:
                        completeText = string.Empty;
                        break;
                    case InterceptorState.SaleRegistered:
                        CheckOn((Sale)data);
                        completeText = string.Empty;
                        break;
                    case InterceptorState.StornoRegistered:
                        CheckOn((Storno)data);
                        completeText = string.Empty;
                        break;
                    case InterceptorState.DiscountApplied:
                        CheckOn((Discount)data);
                        break;
                    case InterceptorState.MarkupApplied:
                        CheckOn((Markup)data);
                        break;
                    case InterceptorState.Closed:
                        CheckOn((CloseReceipt)data);
                        stateMachine.Reset(InterceptorState.Created);
                        payments.Clear();
                        return;
                    case InterceptorState.Canceled:
                        CheckOn((CancelReceipt)data);
                        stateMachine.Reset(InterceptorState.Created);
                        payments.Clear();
                        return;
                }

                stateMachine.Fire(flag);
            }
            catch (StateMachineException ex)
            {
                throw new FiscalException(AlertCode.InvalidCommandSequence, string.Concat("Нарушена последовательность команд: ", ex.Message));
            }
        }

        /// <summary>
        /// Передаёт код товара из напечатанной строки
        /// </summary>
        /// <param name="data">Объект, содержащий запрос на печать текста</param>
        private void CheckOn(PrintText data)
        {
            var text = data.Text;
            if (!FrontolPatterns.CodeLine.IsMatch(text))
                return;

            var code = FrontolPatterns.CodeLine.Match(text).Groups["code"].Value;
            State.Device.Publisher.Publish(code);
        }

        private void CheckOn(TlvData data)
        {
            var sale = State.Device.OfType<Sale>().LastOrDefault();
            if (sale == null)
                return;

            var tag = (RawCodeTag)data.Tag;
            sale.Code = CodeConverter.ToText(tag.Data);
            State.Device.Publisher.Publish(sale.Code);
        }

        private void CheckOn(SetStamping data)
        {
            if (data.Stamp != null)
                State.Device.Publisher.Publish(data.Stamp);
        }

        private void CheckOn(string text)
        {
            var match = taxSum.Match(text);
            var number = decimal.Parse(match.Groups[2].Value.Replace(",", "."), CultureInfo.InvariantCulture);
            var sum = decimal.Parse(match.Groups[1].Value.Replace(",", "."), CultureInfo.InvariantCulture);

            var paymentType = State.Device.GetTable<PaymentTypeTable>().FirstOrDefault(item => item.Number == number);
            var paymentEntry = new PaymentMapping
            {
                PaymentType = paymentType,
                Sum = sum,
                Amount = sum
            };
            payments.Add(paymentEntry);
        }

        /// <summary>
        /// Дописывает код товара, напечатанный в несколько строк
        /// </summary>
        /// <param name="data">Объект запроса с текстом, переданным на устройство</param>
        private void CheckOnCodeContinuation(PrintText data)
        {
            string code = null;
            if (codeReadingMode == CodeReadingMode.Multiline)
                code = data.Text;

            if (FrontolPatterns.CodeContinuationStart.IsMatch(data.Text))
            {
                code = FrontolPatterns.CodeContinuationStart.Match(data.Text).Groups["value"].Value;
                codeReadingMode = CodeReadingMode.Multiline;
            }
            if (FrontolPatterns.CodeContinuationEnd.IsMatch(data.Text))
            {
                code = FrontolPatterns.CodeContinuationEnd.Match(data.Text).Groups["value"].Value;
                codeReadingMode = CodeReadingMode.Single;
            }

            if (Check.IsEmpty(code))
                return;
            var sale = State.Device.OfType<Sale>().LastOrDefault();
            if (sale == null)
                return;

            sale.Code += code;
            State.Device.Publisher.Update(sale.Code);
        }

        /// <summary>
        /// Привязывает код товара к последней позиции чека
        /// </summary>
        /// <param name="data">Объект запроса, содержащий код товара</param>
        private void CheckOnProductCode<T>(T data) where T : IWriteable
        {
            string code = null;
            pendingProductCode = string.Empty;

            var print = data as PrintText;
            if (print != null)
            {
                code = FrontolPatterns.ProductCode.Match(print.Text).Groups["value"].Value;
            }
            else
            {
                var productCodeData = data as ProductCodeData;
                if (productCodeData != null)
                {
                    code = productCodeData.Code.Value;
                }
                else
                {
                    var tlv = data as TlvData;
                    if (tlv != null)
                    {
                        var tag = tlv.Tag as ProductCodeTag;
                        if (tag != null)
                            code = tag.Code.Value;
                    }
                }
            }

            if (Check.IsEmpty(code))
                return;

            var sale = State.Device.OfType<Sale>().LastOrDefault();
            if (sale == null || Check.HasValue(sale.Code))
            {
                pendingProductCode = code;
                return;
            }

            sale.Code = code;
            State.Device.Publisher.Update(code);
        }

        /// <summary>
        /// Передаёт данные о продаже
        /// </summary>
        /// <param name="data">Объект запроса регистрации продажи</param>
        protected virtual void CheckOn(Sale data)
        {
            var tax = data.Tax ?? State.Device.GetTable<TaxTable>().First(item => ((TaxRow)item).Number == 1);
            var position = new PositionNotification
            {
                OperationType = operationType,
                Quantity = data.Quantity,
                Price = data.Price,
                Tax = tax,
                Text = data.Text,
                Department = data.Department,
                Name = CutProductCode(ValueHelper.FirstNotEmpty<string>(data.Name, TextHelper.Normalize(completeText))),
                ProductCode = GetProductCode(data.Name)
            };
            State.Device.Publisher.Publish(position);
        }

        /// <summary>
        /// Убирает код товара из наименования
        /// </summary>
        /// <param name="name">Наименование товара</param>
        protected string CutProductCode(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            var match = FrontolPatterns.CodePrefix.Match(name);
            if (match.Success)
            {
                var prefix = match.Groups["value"].Value;
                name = name.Substring(prefix.Length + 2, name.Length - prefix.Length - 2);
                return name;
            }

            match = FrontolPatterns.CodeSuffix.Match(name);
            if (match.Success)
            {
                var suffix = match.Groups["value"].Value;
                name = name.Substring(0, name.Length - suffix.Length - 3);
                return name;
            }

            return name;
        }

        /// <summary>
        /// Определяет код товара
        /// </summary>
        /// <param name="name">Наименование товара</param>
        protected string GetProductCode(string name)
        {
            if (Check.HasValue(pendingProductCode))
            {
                var code = pendingProductCode;
                pendingProductCode = string.Empty;
                return code;
            }

            if (Check.IsEmpty(name))
                return null;

            var match = FrontolPatterns.CodePrefix.Match(name);
            if (match.Success)
                return match.Groups["value"].Value;

            match = FrontolPatterns.CodeSuffix.Match(name);
            if (match.Success)
                return match.Groups["value"].Value;

            return null;
        }

        private void CheckOn(Storno data)
        {
            var tax = data.Tax ?? State.Device.GetTable<TaxTable>().First(item => ((TaxRow)item).Number == 1);

            var publisher = State.Device.Publisher;
            var position = new PositionNotification
            {
                OperationType = data.OperationType,
                Quantity = data.Quantity,
                Price = data.Price,
                Tax = tax,
                Text = data.Text,
                Department = data.Department,
                Name = data.Name,
                IsStorno = true
            };
            publisher.Update(position);
        }

        private void CheckOn(Discount data)
        {
            var publisher = State.Device.Publisher;
            var discount = new DiscountNotification
            {
                OperationType = operationType,
                Amount = data.Amount,
                Text = data.Text,
                Department = data.Department,
                Taxes = data.Taxes
            };
            publisher.Publish(discount);
        }

        private void CheckOn(Markup data)
        {
            var publisher = State.Device.Publisher;
            var markup = new DiscountNotification
            {
                IsMarkup = true,
                OperationType = operationType,
                Amount = data.Amount,
                Text = data.Text,
                Department = data.Department,
                Taxes = data.Taxes
            };
            publisher.Update(markup);
        }

        private void CheckOn(CancelReceipt data)
        {
            State.Device.Publisher.Publish(new CancelNotification { OperationType = operationType, ReceiptNumber = State.Device.ReceiptNumber });
        }

        /// <summary>
        /// Передаёт данные о закрытии чека
        /// </summary>
        /// <param name="data">Объект запроса закрытия чека</param>
        private void CheckOn(CloseReceipt data)
        {
            if (Check.IsEmpty(PaymentParser.Parse(data.Text)))
                data.SetPayments(payments.ToArray());

            var publisher = State.Device.Publisher;
            var close = new CloseNotification
            {
                OperationType = operationType,
                Department = data.Department,
                Change = data.Change,
                Payments = data.Payments.ToArray(),
                Total = data.Total,
                TaxSums = data.TaxSums,
                Sum = data.Total,
                Text = data.Text,
                Discount = data.Discount
            };
            publisher.Publish(close);
        }

        /// <summary>
        /// Определяет тип полученной команды
        /// </summary>
        /// <param name="data">Данные запроса, полученные эмулятором</param>
        /// <returns>Тип команды</returns>
        internal InterceptorFlags GetFlagBasedOnCurrentData(IWriteable data)
        {
            if (data is SetStamping)
                return InterceptorFlags.Stamping;
            if (data is OpenReceipt)
                return InterceptorFlags.OpenReceipt;
            if (data is Sale)
                return InterceptorFlags.Sale;
            if (data is Storno)
                return InterceptorFlags.Storno;
            if (data is Discount)
                return InterceptorFlags.Discount;
            if (data is Markup)
                return InterceptorFlags.Markup;
            if (data is CloseReceipt)
                return InterceptorFlags.CloseReceipt;
            if (data is ProductCodeData)
                return InterceptorFlags.ProductCode;

            var tlv = data as TlvData;
            if (tlv != null)
            {
                if (tlv.Tag is ProductCodeTag)
                    return InterceptorFlags.ProductCode;
                if (tlv.Tag is RawCodeTag)
                    return InterceptorFlags.RawCode;
            }
            else
            {
                var print = data as PrintText;
                if (print != null)
                {
                    if (sumRe.IsMatch(print.Text))
                        return InterceptorFlags.TextBlockStart;
                    if (FrontolPatterns.ProductCode.IsMatch(print.Text))
                        return InterceptorFlags.ProductCode;
                    if (FrontolPatterns.CodeContinuationStart.IsMatch(print.Text))
                        return InterceptorFlags.CodeContinuation;
                    if (codeReadingMode == CodeReadingMode.Multiline)
                        return InterceptorFlags.CodeContinuation;
                    if (onBarcodeBrxInterceptorRe.IsMatch(print.Text))
                        return InterceptorFlags.IgnoredText;
                    if (taxSum.IsMatch(print.Text) && DeviceRegistry.WithPaymentLines.Contains(State.Device))
                        return InterceptorFlags.PaymentLine;
                    if (FrontolPatterns.CodeLine.IsMatch(print.Text))
                        return InterceptorFlags.CodeLine;

                    return InterceptorFlags.Text;
                }
            }

            return data is CancelReceipt ? InterceptorFlags.CancelReceipt : InterceptorFlags.Unknown;
        }
    }
}
