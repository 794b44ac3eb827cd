using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.Utils.Helpers;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Интерпретатор команд ФР Штрих (устаревший MasterPos)
    /// </summary>
    [ShtrihInterceptor(InterceptorType.ObsoleteMasterPos)]
    internal partial class Shtrih7ObsoleteMasterPos : ShtrihInterceptorBase
    {
        #region DataStorage
        private enum storageType
        {
            none,
            openReceiptStorage,
            positionsStorage,
            taxStorage,
            closeReceiptStorage,
            totalStorage,
            textStorage,
            modifierStorage
        }

        private enum instructionType
        {
            none,
            openReceipt,
            text,
            tax,
            position,
            closeReceipt,
            total,
            unsupported,
            modifier,
            instruction
        }

        private readonly List<ShtrihReceiptModifierDiscount> discountStorage;
        private readonly List<string> textStorage;
        private readonly List<ShtrihReceiptPosition> positionsStorage;

        private readonly string _positionMatcher;
        private readonly string _modifierMatcher;
        private readonly string _taxMatcher;

        private readonly StateMachine<storageType, instructionType> _stateMachine;

        private OperationTypeEnum _headOperationType;
        private ReceiptTaxInfo _receiptTax;

        #endregion

        #region Исполняемая логика

        /// <summary>
        /// Основной вызывающий метод.
        /// Обрабатывает текущую команду и в зависимости от ее типа
        /// сохраняет текст, позиции, скидки, налог и итог чека.
        /// </summary>
        /// <param name="commandData">Команда из перехватчика.</param>
        public override void InterceptCommand(ShtrihReceiptCommand commandData)
        {
            try
            {
                var command = ShtrihContext.Instance.CurrentCommand;

                var instruction = ResolveInstructionType(command);

                switch (instruction)
                {
                    case instructionType.none:
                        return;
                    case instructionType.unsupported:
                        ThrowError(ShtrihResultCodes.UnsupportedCommand);
                        break;
                    case instructionType.instruction:
                        InterceptInstruction((InstructionCommand)commandData);
                        return;
                }

                var storType = _stateMachine.Transition(instruction);

                if (storType == storageType.textStorage)
                {
                    var textCommand = (ShtrihPrintTextCommand)command;

                    var rows = textCommand.CommandText
                        .Replace(Services.Commands.Constants.TextBlockDelimeter, Services.Commands.Constants.NewLine)
                        .SplitEx(Services.Commands.Constants.NewLine, StringSplitOptions.None);

                    var count = GetTextWidth(textCommand);

                    var rowsCount = rows.Length;
                    for (var i = 0; i < rowsCount; i++)
                    {
                        foreach (var it in rows[i].SplitEx(count))
                        {
                            var type = (Regex.IsMatch(it, _positionMatcher))
                                ? instructionType.position
                                : (Regex.IsMatch(it, _taxMatcher))
                                    ? instructionType.tax
                                    : (Regex.IsMatch(it, _modifierMatcher))
                                        ? instructionType.modifier
                                        : instructionType.text;

                            PushInstructionStorage(_stateMachine.Transition(type), command, it);
                            _stateMachine.Fire(type);
                        }
                    }

                    return;
                }

                PushInstructionStorage(storType, command, string.Empty);
                _stateMachine.Fire(instruction);
            }
            catch (ParseException exception)
            {
                throw new ShtrihLogicException(ShtrihResultCodes.FormatException,
                        "Ошибка формата ответа обработчика: " + exception.Message);
            }
        }

        /// <summary>
        /// Метод сохраняет текст/позицию/модификатор/налог/итоговую сумму в зависимости от типа хранилища
        /// </summary>
        private void PushInstructionStorage(storageType storageType, ShtrihReceiptCommand command, string storageData)
        {
            switch (storageType)
            {
                case storageType.openReceiptStorage:
                    {
                        _receiptTax = new ReceiptTaxInfo();
                        textStorage.Clear();
                        positionsStorage.Clear();
                        discountStorage.Clear();

                        _headOperationType = ((ShtrihOpenReceiptCommand)command).OperationType;
                        ShtrihContext.Instance.FiscalService.OpenReceipt();
                        break;
                    }

                case storageType.positionsStorage:
                    {
                        var section = ShtrihContext.Instance.GetDictionary<SectionsDictionary>().First();

                        var positionMatch = Regex.Match(storageData, _positionMatcher);

                        //Название позиции берется из последних строк текста
                        IEnumerable<string> nameParts = textStorage;
                        if (textStorage.Count > 2)
                        {
                            nameParts = textStorage.Skip(textStorage.Count - 2);
                        }

                        var groupName = nameParts.Aggregate(string.Empty,
                            (it1, word) => it1 + Services.Commands.Constants.RowDelimeter + word);

                        var price = positionMatch.Groups[Constants.Price].Value.ToDecimal();
                        var count = positionMatch.Groups[Constants.Count].Value.ToDecimal();
                        var total = positionMatch.Groups[Constants.Amount].Value.ToDecimal();

                        var receiptPosition = new ShtrihReceiptPosition
                        {
                            HeadOperationType = _headOperationType,
                            Section = section,
                            Name = groupName,
                            Price = price,
                            Count = count,
                            Amount = total,
                            Taxes = new ShtrihReceiptTax[0]
                        };

                        positionsStorage.Add(receiptPosition);
                        textStorage.Clear();
                        break;
                    }

                case storageType.taxStorage:
                    {
                        var taxMatch = Regex.Match(storageData, _taxMatcher);

                        var taxAmount = taxMatch.Groups[Constants.Amount].Value.ToDecimal();
                        var taxRate = taxMatch.Groups[Constants.TaxRate].Value.ToDecimal();

                        _receiptTax = new ReceiptTaxInfo
                        {
                            IsSet = true,
                            Amount = taxAmount,
                            Rate = taxRate,
                            Tax = ShtrihContext.Instance.GetDictionary<TaxesDictionary>().FirstOrDefault(x => x.Percent == taxRate)
                        };
                        break;
                    }

                case storageType.closeReceiptStorage:
                    {
                        var fiscalService = ShtrihContext.Instance.FiscalService;

                        var receiptClose = new ShtrihReceiptClose
                        {
                            HeadOperationType = _headOperationType,
                            Operator = ShtrihContext.Instance.CurrentOperator
                        };

                        fiscalService.CloseReceipt(receiptClose);
                        break;
                    }

                case storageType.totalStorage:
                    {
                        var totalCommand = (ShtrihPrintTotalCommand)command;

                        var positionsSum = positionsStorage.Sum(x => x.Amount);
                        var modifiersSum = discountStorage.Sum(x => x.ModifierType == ModifierTypeEnum.Discount ? -x.Amount : x.Amount);
                        var receiptSum = positionsSum + modifiersSum;

                        if (receiptSum != totalCommand.Amount)
                        {
                            ThrowError(ShtrihResultCodes.SumMismatch,
                                string.Format("Сумма позиций ({0}) и модификаторов ({1}) равна {2} и не совпадает с итогом чека ({3})",
                                    positionsSum, modifiersSum, receiptSum, totalCommand.Amount));
                        }

                        if (_receiptTax.IsSet)
                        {
                            if (!_receiptTax.IsTaxFound)
                            {
                                ThrowError(ShtrihResultCodes.FormatException,
                                    string.Format("Не найден налог со ставкой {0}", _receiptTax.Rate));
                            }

                            foreach (var position in positionsStorage)
                            {
                                position.Taxes = new[] { CreateTax(position, _receiptTax.Tax, position.Amount) };
                            }

                            foreach (var modifier in discountStorage)
                            {
                                modifier.Taxes = new[] { CreateTax(modifier, _receiptTax.Tax, modifier.Amount) };
                            }

                            var taxSum = positionsStorage.SelectMany(x => x.Taxes).Sum(x => x.RealSum)
                                         + discountStorage.SelectMany(x => x.Taxes).Sum(x => x.RealSum);

                            if (taxSum != _receiptTax.Amount)
                            {
                                ThrowError(ShtrihResultCodes.SumMismatch,
                                    string.Format("Сумма налогов ({0}) не совпадает с налогом чека ({1})",
                                        taxSum, _receiptTax.Amount));
                            }
                        }

                        FlushReceiptItems();

                        var fiscalService = ShtrihContext.Instance.FiscalService;

                        var receiptTotal = new ShtrihReceiptTotal
                        {
                            HeadOperationType = _headOperationType,
                            Amount = totalCommand.Amount,
                            CashSum = totalCommand.CashSum,
                            Payments = totalCommand.Payments.ToArray(),
                            ChangeSum = totalCommand.ChangeSum,
                            Taxes = new ShtrihReceiptTax[0]
                        };

                        fiscalService.AddTotal(receiptTotal);
                        break;
                    }

                case storageType.textStorage:
                    {
                        textStorage.Add(storageData);
                        break;
                    }

                case storageType.modifierStorage:
                    {
                        //Парсинг скидок и наценок
                        var modifierMatch = Regex.Match(storageData, _modifierMatcher);

                        var modifierType = modifierMatch.Groups[Constants.ModifierType].Value.Trim();

                        var modifierAmount = modifierMatch.Groups[Constants.Sum].Value.ToDecimal();

                        if (modifierAmount == decimal.Zero)
                            break;

                        var discountType = modifierType == Constants.DiscountTypeSyу
                            ? ModifierTypeEnum.Discount : ModifierTypeEnum.Markup;

                        var discountText = modifierType == Constants.DiscountTypeSyу
                            ? Constants.DiscountText : Constants.SurchargeText;

                        var stModifier = new ShtrihReceiptModifierDiscount()
                        {
                            ModifierType = discountType,
                            Name = discountText,
                            HeadOperationType = _headOperationType,
                            Amount = modifierAmount
                        };

                        discountStorage.Add(stModifier);
                        break;
                    }
            }
        }

        #endregion

        public Shtrih7ObsoleteMasterPos(ShtrihGateController controller)
            : base(controller)
        {
            discountStorage = new List<ShtrihReceiptModifierDiscount>();
            textStorage = new List<string>();
            positionsStorage = new List<ShtrihReceiptPosition>();

            _positionMatcher = "(?<" + Constants.Price + ">[\\-\\d\\.,8]+)" +
                                Constants.CommandDelimeter +
                                "(?<" + Constants.Count + ">[\\-\\d\\.,8]+)" +
                                Constants.CommandDelimeter + "\\d+" + Constants.CommandDelimeter +
                                "(?<" + Constants.Amount + ">[\\-\\d\\.,8]+)";

            _modifierMatcher = "(?<" + Constants.ModifierType + ">" + Constants.DiscountTypeSyу + "|" +
                                Constants.NotDiscountTypeSyу + ")" + Constants.CommandDelimeter +
                                "(?<" + Constants.Sum + ">[\\-\\d\\.,8]+)";

            _taxMatcher = "(?<" + Constants.BillMode + ">\\d+)" + Constants.CommandDelimeter + "(?<" + Constants.OperationValue +
                                 ">" + Constants.OperationTypeMinus + "|" + Constants.OperationTypePlus + "|" + Constants.OperationTypeBack + "|" +
                                 Constants.OperationTypeBackMinus + ")";

            _stateMachine = new StateMachine<storageType, instructionType>(storageType.none);
            _stateMachine.Transition(instructionType.openReceipt, storageType.openReceiptStorage);
            _stateMachine.Transition(instructionType.text, storageType.textStorage);
            _stateMachine.Transition(instructionType.position, storageType.positionsStorage);
            _stateMachine.Transition(instructionType.modifier, storageType.modifierStorage);
            _stateMachine.Transition(instructionType.tax, storageType.taxStorage);
            _stateMachine.Transition(instructionType.total, storageType.totalStorage);
            _stateMachine.Transition(instructionType.closeReceipt, storageType.closeReceiptStorage);
        }

        /// <summary>
        /// Передает данные служебной команды на печать.
        /// </summary>
        private void InterceptInstruction(InstructionCommand command)
        {
            if (command.Data != null)
            {
                ShtrihContext.Instance.FiscalService.PrintRaw(command.Data);
            }
        }

        /// <summary>
        /// Передает накопленные позиции и модификаторы в фискальный сервис.
        /// </summary>
        private void FlushReceiptItems()
        {
            foreach (var position in positionsStorage.ToList())
            {
                ShtrihContext.Instance.FiscalService.AddPosition(position);
                positionsStorage.Remove(position);
            }

            foreach (var modifier in discountStorage.ToList())
            {
                ShtrihContext.Instance.FiscalService.AddModifier(modifier);
                discountStorage.Remove(modifier);
            }
        }

        /// <summary>
        /// Определяет тип текущей инструкции
        /// </summary>
        private instructionType ResolveInstructionType(ShtrihReceiptCommand command)
        {
            switch (command)
            {
                case InstructionCommand _:
                    return instructionType.instruction;

                case ShtrihOpenReceiptCommand _:
                    return instructionType.openReceipt;

                case ShtrihPrintTextCommand _:
                    return instructionType.text;

                case ShtrihPrintTotalCommand _:
                    return instructionType.total;

                case ShtrihCloseReceiptTypeCommand _:
                    return instructionType.closeReceipt;

                case ShtrihUnsupportedCommand _:
                    return instructionType.unsupported;
            }

            return instructionType.none;
        }

        /// <summary>
        /// Возвращает количество символов в строке для шрифта текстовой команды.
        /// </summary>
        private int GetTextWidth(ShtrihPrintTextCommand command)
        {
            return ShtrihContext.Instance.GetFontInfo(GetFont(command)).CharsPerLine;
        }

        /// <summary>
        /// Определяет шрифт принтера для текстовой команды.
        /// </summary>
        private PrinterFont GetFont(ShtrihPrintTextCommand command)
        {
            var singleTextLineCommand = command as ShtrihPrintSingleTextLineCommand;
            if (singleTextLineCommand != null)
                return PrinterFont.Normal;

            if (command is ShtrihPrintWideTextCommand)
                return PrinterFont.DoubleWidth;

            if (command is ShtrihPrintBlockTextCommand)
                return ShtrihContext.Instance.ToPrinterFont(((ShtrihPrintBlockTextCommand)command).BlockFont);

            return PrinterFont.Normal;
        }

        /// <summary>
        /// Рассчитывает налог, включенный в сумму позиции или модификатора.
        /// </summary>
        private static ShtrihReceiptTax CreateTax(ShtrihReceiptItem item, Tax tax, decimal amount)
        {
            var taxSum = Math.Round(amount - amount / decimal.Add(tax.Percent / 100m, decimal.One), 2, MidpointRounding.AwayFromZero);

            var realSum = taxSum;

            var modifier = item as ShtrihReceiptModifierDiscount;
            if (modifier != null)
            {
                realSum = modifier.ModifierType == ModifierTypeEnum.Discount ? -taxSum : taxSum;
            }

            return new ShtrihReceiptTax
            {
                Tax = tax,
                Sum = taxSum,
                RealSum = realSum,
                Turnover = amount
            };
        }

        /// <summary>
        /// Данные о налоге, напечатанном в чеке.
        /// </summary>
        private class ReceiptTaxInfo
        {
            public bool IsSet { get; set; }

            public Tax Tax { get; set; }

            public decimal Amount { get; set; }

            public decimal Rate { get; set; }

            public bool IsTaxFound
            {
                get { return Tax != null; }
            }
        }
    }
}
