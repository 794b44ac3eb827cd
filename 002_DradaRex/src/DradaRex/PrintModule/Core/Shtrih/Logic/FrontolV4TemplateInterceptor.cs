using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using FiscalTaxGroupList = DradaRex.PrintModule.Core.Shtrih.Entities.Payment.FiscalTaxGroupList;
using InterceptorRejectionException = DradaRex.PrintModule.Core.Shtrih.Exceptions.InterceptorRejectionException;
using TextBlockCommandModel = DradaRex.PrintModule.Core.Shtrih.Commands.Model.TextBlockCommandModel;
using CancelItemCommandModel = DradaRex.PrintModule.Core.Shtrih.Commands.Model.CancelItemCommandModel;
using SaleCommandModel = DradaRex.PrintModule.Core.Shtrih.Commands.Model.SaleCommandModel;
using ModifierCommandModel = DradaRex.PrintModule.Core.Shtrih.Commands.Jsrw.ModifierCommandModel;
using CancelModifierCommandModel = DradaRex.PrintModule.Core.Shtrih.Commands.Jsrw.CancelModifierCommandModel;
using CloseReceiptCommandModel = DradaRex.PrintModule.Core.Shtrih.Commands.Model.CloseReceiptCommandModel;
using ModelLineCommand = DradaRex.PrintModule.Core.Shtrih.Commands.Model.ModelLineCommand;
using DradaRex.Utils.Utility;

namespace DradaRex.PrintModule.Core.Shtrih.Logic
{
    [ModelCommandInterceptorAttribute(InterceptorType.FrontolV4Template)]
    internal class FrontolV4TemplateInterceptor : CommandModelInterceptor
    {
        private readonly InterceptorStateMachine<ReceiptState, CommandKind> _stateMachine;
        protected OperationTypeEnum _operationType;
        private readonly Regex _separatorRegex;
        private readonly Regex _itemTextRegex;
        private readonly Regex _itemAmountRegex;
        private readonly Regex _paymentRegex;
        private readonly Regex _discountRegex;

        private string _itemText;

        private string _itemPrice;

        private string _itemQuantity;

        private List<CheckSumStep> _pendingEntries;

        private List<ReceiptLineTax> _payments;

        private string _pendingCode;

        private CodeContinuation _codeContinuation;

        public FrontolV4TemplateInterceptor(CashboxFiscalRegister factory) : base(factory)
        {
            _payments = new List<ReceiptLineTax>(4);
            _pendingEntries = new List<CheckSumStep>();
            _separatorRegex = new Regex(dyfmpc.keptlt("", 58168));
            _itemTextRegex = new Regex(dyfmpc.keptlt("", 61480));
            _itemAmountRegex = new Regex(dyfmpc.keptlt("", 59597));
            _paymentRegex = new Regex(dyfmpc.keptlt("", 63595));
            _discountRegex = new Regex(dyfmpc.keptlt("", 61382));
            _codeContinuation = CodeContinuation.None;
            _stateMachine = new InterceptorStateMachine<ReceiptState, CommandKind>(ReceiptState.Idle);
            _stateMachine.pvyjpg(CommandKind.OpenReceipt, ReceiptState.Idle, ReceiptState.Opened);
            _stateMachine.pvyjpg(CommandKind.Separator, ReceiptState.Idle, ReceiptState.Idle);
            _stateMachine.pvyjpg(CommandKind.Separator, ReceiptState.Opened, ReceiptState.Separated);
            _stateMachine.pvyjpg(CommandKind.Separator, ReceiptState.Item, ReceiptState.Separated);
            _stateMachine.pvyjpg(CommandKind.Separator, ReceiptState.Modifier, ReceiptState.Separated);
            _stateMachine.pvyjpg(CommandKind.Separator, ReceiptState.Separated, ReceiptState.Separated);
            _stateMachine.pvyjpg(CommandKind.Separator, ReceiptState.ItemCancelled, ReceiptState.Separated);
            _stateMachine.pvyjpg(CommandKind.Separator, ReceiptState.ModifierCancelled, ReceiptState.Separated);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.Separated, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.Idle, ReceiptState.OpenedBySale);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.Opened, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.OpenedBySale, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.Item, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.ItemCancelled, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.Modifier, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.Sale, ReceiptState.ModifierCancelled, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.Modifier, ReceiptState.Separated, ReceiptState.Modifier);
            _stateMachine.pvyjpg(CommandKind.Modifier, ReceiptState.Item, ReceiptState.Modifier);
            _stateMachine.pvyjpg(CommandKind.Modifier, ReceiptState.OpenedBySale, ReceiptState.Modifier);
            _stateMachine.pvyjpg(CommandKind.Modifier, ReceiptState.ModifierCancelled, ReceiptState.Modifier);
            _stateMachine.pvyjpg(CommandKind.Modifier, ReceiptState.Modifier, ReceiptState.Modifier);
            _stateMachine.pvyjpg(CommandKind.CancelItem, ReceiptState.Separated, ReceiptState.ItemCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelItem, ReceiptState.Item, ReceiptState.ItemCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelItem, ReceiptState.OpenedBySale, ReceiptState.ItemCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelItem, ReceiptState.ItemCancelled, ReceiptState.ItemCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelItem, ReceiptState.ModifierCancelled, ReceiptState.ItemCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelModifier, ReceiptState.Separated, ReceiptState.ModifierCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelModifier, ReceiptState.Modifier, ReceiptState.ModifierCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelModifier, ReceiptState.ModifierCancelled, ReceiptState.ModifierCancelled);
            _stateMachine.pvyjpg(CommandKind.CancelModifier, ReceiptState.ItemCancelled, ReceiptState.ModifierCancelled);
            _stateMachine.pvyjpg(CommandKind.CloseReceipt, ReceiptState.Separated, ReceiptState.Closed);
            _stateMachine.pvyjpg(CommandKind.CloseReceipt, ReceiptState.Item, ReceiptState.Closed);
            _stateMachine.pvyjpg(CommandKind.CloseReceipt, ReceiptState.Modifier, ReceiptState.Closed);
            _stateMachine.pvyjpg(CommandKind.CloseReceipt, ReceiptState.OpenedBySale, ReceiptState.Closed);
            _stateMachine.pvyjpg(CommandKind.CloseReceipt, ReceiptState.ItemCancelled, ReceiptState.Closed);
            _stateMachine.pvyjpg(CommandKind.CloseReceipt, ReceiptState.ModifierCancelled, ReceiptState.Closed);
            _stateMachine.pvyjpg(CommandKind.CancelReceipt, ReceiptState.Idle, ReceiptState.Cancelled);
            _stateMachine.pvyjpg(CommandKind.ItemLine, ReceiptState.Separated, ReceiptState.Item);
            _stateMachine.pvyjpg(CommandKind.ItemLine, ReceiptState.Idle, ReceiptState.Idle);
            var mode = (PaymentLinePrintMode)(byte)FixedLengthBytes.dwsdng(InterceptedRegister.feobdi.GetTableField(dyfmpc.keptlt("", 61646)).khxgdr());
            if (mode == default(PaymentLinePrintMode))
            {
                AppLog.WriteWarning(dyfmpc.keptlt("", 59237));
                return;
            }

            if (mode == PaymentLinePrintMode.qmctwe)
            {
                AppLog.WriteWarning(dyfmpc.keptlt("", 57611));
            }
        }

        public override void yquxgz(CommandModel command)
        {
            try
            {
                var kind = Classify(command);
                if (kind != CommandKind.ItemCodeLine)
                {
                    _codeContinuation = CodeContinuation.None;
                }

                switch (kind)
                {
                    case CommandKind.TextBlock:
                        {
                            HandleTextBlock((TextBlockCommandModel)command);
                            return;
                        }
                    case CommandKind.CancelReceipt:
                        {
                            _stateMachine.pvyjpg(ReceiptState.Idle);
                            break;
                        }
                    case CommandKind.Unknown:
                    case CommandKind.UnknownLine:
                        {
                            return;
                        }
                    case CommandKind.ItemLine:
                        {
                            var PrintedLineText = ((ModelLineCommand)command).PrintedLineText;
                            var match = _itemTextRegex.Match(PrintedLineText);
                            var match2 = _itemAmountRegex.Match(PrintedLineText);
                            _itemText = match.Groups[dyfmpc.keptlt("", 57969)].Value;
                            _itemPrice = match2.Groups[dyfmpc.keptlt("", 57887)].Value;
                            _itemQuantity = match2.Groups[dyfmpc.keptlt("", 57655)].Value;
                            break;
                        }
                    case CommandKind.PaymentLine:
                        {
                            if (InterceptedRegister.feobdi[dyfmpc.keptlt("", 61646)] == 1) AddPaymentFromLine(((ModelLineCommand)command).PrintedLineText);
                            return;
                        }
                    case CommandKind.DiscountLine:
                        {
                            AddDiscountFromLine(((ModelLineCommand)command).PrintedLineText);
                            return;
                        }
                    case CommandKind.ItemCode:
                        {
                            ApplyItemCode(command);
                            return;
                        }
                    case CommandKind.ExtraLine:
                        {
                            ProcessExtraLine((ModelLineCommand)command);
                            return;
                        }
                    case CommandKind.ItemCodeLine:
                        {
                            AppendItemCodeLine((ModelLineCommand)command);
                            return;
                        }
                    case CommandKind.ItemCodeData:
                        {
                            ApplyItemCodeData((ReceiptRequisiteCommandModel)command);
                            return;
                        }
                    case CommandKind.Unsupported:
                        {
                            kosuwe(ShtrihReplyCode.CommandUnsupported);
                            break;
                        }
                }

                switch (_stateMachine.pvyjpg(kind))
                {
                    case ReceiptState.Opened:
                        {
                            _operationType = ((OpenReceiptCommandModel)command).ReceiptOperationType;
                            InterceptedRegister.feobdi.hnlvmw.dfapjg();
                            break;
                        }
                    case ReceiptState.OpenedBySale:
                        {
                            _operationType = ((PositionCommandModel)command).PositionOperationType;
                            InterceptedRegister.feobdi.hnlvmw.dfapjg();
                            AddItem((SaleCommandModel)command);
                            break;
                        }
                    case ReceiptState.Separated:
                        {
                            ResetItemFields();
                            break;
                        }
                    case ReceiptState.Item:
                        {
                            if (command is ModelLineCommand line)
                                AddItem(line);
                            if (command is PositionCommandModel sale)
                            {
                                FlushPendingEntries(sale);
                                AddPayments(sale);
                            }

                            ResetItemFields();
                            break;
                        }
                    case ReceiptState.ItemCancelled:
                        {
                            AddItemCancellation((CancelItemCommandModel)command);
                            ResetItemFields();
                            break;
                        }
                    case ReceiptState.Modifier:
                        {
                            AddModifier((ModifierCommandModel)command);
                            break;
                        }
                    case ReceiptState.ModifierCancelled:
                        {
                            AddModifierCancellation((CancelModifierCommandModel)command);
                            break;
                        }
                    case ReceiptState.Closed:
                        {
                            CloseReceipt((CloseReceiptCommandModel)command);
                            _stateMachine.pvyjpg(ReceiptState.Idle);
                            _payments.Clear();
                            _pendingEntries.Clear();
                            return;
                        }
                    case ReceiptState.Cancelled:
                        {
                            AddReceiptCancellation((CancelReceiptCommandModel)command);
                            _stateMachine.pvyjpg(ReceiptState.Idle);
                            _payments.Clear();
                            _pendingEntries.Clear();
                            return;
                        }
                }

                _stateMachine.ApplyTransition(kind);
            }
            catch (TransitionNotFoundException h)
            {
                throw new InterceptorRejectionException(ShtrihReplyCode.CommandSequenceViolation, dyfmpc.keptlt("", 61858) + h.Message);
            }
        }

        private void AddPayments(PositionCommandModel sale)
        {
            _payments.AddRange(BreakableTaxFilter.SelectBreakableCommandTaxes(((AmountCommandModel)sale).CommandTaxes));
        }

        private void FlushPendingEntries(PositionCommandModel sale)
        {
            var difference = _pendingEntries.Sum(entry => entry.Sum) - sale.CommandSum;
            if (difference != decimal.Zero)
            {
                var modifier = new CheckModifierStep { Sum = Math.Abs(difference), IsItemModifier = false };
                modifier.Type = difference > decimal.Zero ? ModifierTypeEnum.mrewry : ModifierTypeEnum.mrewrz;
                modifier.Name = dyfmpc.keptlt("", 57515);
                modifier.Items = new ReceiptLineTax[0];
                modifier.OperationType = _operationType;
                _pendingEntries.Add(modifier);
            }

            foreach (var item in _pendingEntries.OfType<CheckPositionStep>())
            {
                InterceptedRegister.feobdi.hnlvmw.dfapjg(item);
            }

            foreach (var modifier in _pendingEntries.OfType<CheckModifierStep>())
            {
                InterceptedRegister.feobdi.hnlvmw.dfapjg(modifier);
            }

            _pendingEntries.Clear();
        }

        private void AddDiscountFromLine(string line)
        {
            var match = _discountRegex.Match(line);
            var amount = nmdmjt.edirin(match.Groups[dyfmpc.keptlt("", 58032)].Value);
            var sign = match.Groups[dyfmpc.keptlt("", 57741)].Value;
            if (amount == decimal.Zero) return;
            var modifier = new CheckModifierStep { Sum = amount, IsItemModifier = false };
            modifier.Type = sign == dyfmpc.keptlt("", 62719) ? ModifierTypeEnum.mrewry : ModifierTypeEnum.mrewrz;
            modifier.Name = sign == dyfmpc.keptlt("", 62719)
                ? ModifierTypeEnum.mrewry.GetDisplayName()
                : ModifierTypeEnum.mrewrz.GetDisplayName();
            modifier.Items = new ReceiptLineTax[0];
            modifier.OperationType = _operationType;
            _pendingEntries.Add(modifier);
        }

        private void ResetItemFields()
        {
            _itemText = (_itemPrice = (_itemQuantity = string.Empty));
        }

        private void ProcessExtraLine(ModelLineCommand line)
        {
            var text = line.PrintedLineText;
            if (!FrontolPatterns.V4CodeLinePattern.IsMatch(text))
            {
                return;
            }

            var value = FrontolPatterns.V4CodeLinePattern.Match(text).Groups[dyfmpc.keptlt("", 62026)].Value;
            InterceptedRegister.feobdi.hnlvmw.dfapjg(value);
        }

        private void ApplyItemCodeData(ReceiptRequisiteCommandModel data)
        {
            var lastItem = InterceptedRegister.feobdi.OfType<SaleCommandModel>().LastOrDefault();
            if (lastItem == null)
            {
                return;
            }

            lastItem.SaleItemCode = MeasurementUnitCatalog.MarkingCodeToText(((InterceptorMarkingCodeTag)data.RequisiteValue).MarkingCodeBytes);
            InterceptedRegister.feobdi.hnlvmw.dfapjg(lastItem.SaleItemCode);
        }

        private void HandleTextBlock(TextBlockCommandModel block)
        {
            if (block.StartDocumentText == null) return;
            InterceptedRegister.feobdi.hnlvmw.dfapjg(block.StartDocumentText);
        }

        private void AddPaymentFromLine(string line)
        {
            var match = _paymentRegex.Match(line);
            var paymentCode = decimal.Parse(match.Groups[dyfmpc.keptlt("", 58566)].Value.Replace(dyfmpc.keptlt("", 63061), dyfmpc.keptlt("", 62849)),
                CultureInfo.InvariantCulture);
            var amount = decimal.Parse(match.Groups[dyfmpc.keptlt("", 59284)].Value.Replace(dyfmpc.keptlt("", 63061), dyfmpc.keptlt("", 62849)),
                CultureInfo.InvariantCulture);
            FnTag paymentType = InterceptedRegister.feobdi.djucpv<FnItemInfoTagList>().FirstOrDefault(type => type.pjvxwv == paymentCode);

            var payment = new ReceiptLineTax();
            payment.Tax = paymentType;
            payment.LineTaxSum = amount;
            payment.ReceiptModifierTaxShare = amount;
            _payments.Add(payment);
        }

        private void AppendItemCodeLine(ModelLineCommand line)
        {
            string text = null;
            if (_codeContinuation == CodeContinuation.Continued)
            {
                text = line.PrintedLineText;
            }

            if (FrontolPatterns.V4CodeStartPattern.IsMatch(line.PrintedLineText))
            {
                text = FrontolPatterns.V4CodeStartPattern.Match(line.PrintedLineText).Groups[dyfmpc.keptlt("", 61138)].Value;
                _codeContinuation = CodeContinuation.Continued;
            }

            if (FrontolPatterns.V4CodeEndPattern.IsMatch(line.PrintedLineText))
            {
                text = FrontolPatterns.V4CodeEndPattern.Match(line.PrintedLineText).Groups[dyfmpc.keptlt("", 61138)].Value;
                _codeContinuation = CodeContinuation.None;
            }

            if (NullOrEmptyExtensions.IsNullOrEmptyCollection(text)) return;
            var lastItem = InterceptedRegister.feobdi.OfType<SaleCommandModel>().LastOrDefault();
            if (lastItem == null) return;
            lastItem.SaleItemCode += text;
            InterceptedRegister.feobdi.hnlvmw.dfapjh(lastItem.SaleItemCode);
        }

        private void ApplyItemCode<TCommand>(TCommand command) where TCommand : CommandModel
        {
            string code = null;
            _pendingCode = string.Empty;
            if (command is ModelLineCommand line)
            {
                code = FrontolPatterns.V4ProductCodePattern.Match(line.PrintedLineText).Groups[dyfmpc.keptlt("", 61138)].Value;
            }
            else if (command is ScannedItemCodeCommandModel scanned)
            {
                code = scanned.ScannedCode.CodeString;
            }
            else if (command is ReceiptRequisiteCommandModel data && data.RequisiteValue is InterceptorProductCodeTag codeData)
            {
                code = codeData.TaggedProductCode.CodeString;
            }

            if (NullOrEmptyExtensions.IsNullOrEmptyCollection(code)) return;
            var lastItem = InterceptedRegister.feobdi.OfType<SaleCommandModel>().LastOrDefault();
            if (lastItem == null || NullOrEmptyExtensions.HasContent(lastItem.SaleItemCode))
            {
                _pendingCode = code;
                return;
            }

            lastItem.SaleItemCode = code;
            InterceptedRegister.feobdi.hnlvmw.dfapjh(code);
        }

        protected virtual void AddItem(SaleCommandModel sale)
        {
            dyfmem tax = ((PositionCommandModel)sale).PositionTaxGroup;
            if (tax == null) tax = InterceptedRegister.feobdi.djucpv<FiscalTaxGroupList>().First(rate => rate.Id == 1);
            var item = new CheckPositionStep();
            item.OperationType = _operationType;
            item.PaymentType = ((PositionCommandModel)sale).PositionTaxGroup;
            item.Commission = sale.PositionQuantity;
            item.PaymentType = tax;
            item.Items = ((AmountCommandModel)sale).CommandTaxes;
            item.Sum = sale.CommandSum;
            item.Operation = ExtractName(((PositionCommandModel)sale).Name);
            item.CardCompanyName = ExtractCode(((PositionCommandModel)sale).Name);
            _payments.AddRange(BreakableTaxFilter.SelectBreakableCommandTaxes(((AmountCommandModel)sale).CommandTaxes));
            InterceptedRegister.feobdi.hnlvmw.dfapjg(item);
        }

        protected virtual void AddItem(ModelLineCommand line)
        {
            RoundTypeEnum roundType;
            if (InterceptedRegister.feobdi.hnlvmw.pvcwpe.RoundTemplatePositionsToHalf) roundType = RoundTypeEnum.mrewrr;
            else roundType = RoundTypeEnum.mrewrq;
            var rounding = PositionSumRounding.CreateSumRounding(roundType, false);
            dyfmem tax = InterceptedRegister.feobdi.djucpv<FiscalTaxGroupList>().First(rate => rate.Id == 1);
            var quantity = decimal.Parse(_itemQuantity.Replace(dyfmpc.keptlt("", 63061), dyfmpc.keptlt("", 62849)),
                CultureInfo.InvariantCulture);
            var price = decimal.Parse(_itemPrice.Replace(dyfmpc.keptlt("", 63061), dyfmpc.keptlt("", 62849)),
                CultureInfo.InvariantCulture);
            var amount = rounding.RoundToStep(quantity * price);
            var text = nmdmjt.JoinTextLines(_itemText);
            var item = new CheckPositionStep();
            item.OperationType = _operationType;
            item.TotalSum = price;
            item.Commission = quantity;
            item.PaymentType = tax;
            item.Items = new ReceiptLineTax[0];
            item.Sum = amount;
            item.Operation = ExtractName(text);
            item.CardCompanyName = ExtractCode(text);
            _pendingEntries.Add(item);
        }

        protected string ExtractName(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var match = FrontolPatterns.V4CodePrefixPattern.Match(text);
            if (match.Success)
            {
                var prefix = match.Groups[dyfmpc.keptlt("", 61138)].Value;
                text = text.Substring(prefix.Length + 2, text.Length - prefix.Length - 2);
                return text;
            }

            match = FrontolPatterns.V4CodeSuffixPattern.Match(text);
            if (match.Success)
            {
                var suffix = match.Groups[dyfmpc.keptlt("", 61138)].Value;
                text = text.Substring(0, text.Length - suffix.Length - 3);
            }

            return text;
        }

        protected string ExtractCode(string text)
        {
            if (NullOrEmptyExtensions.HasContent(_pendingCode))
            {
                var code = _pendingCode;
                _pendingCode = string.Empty;
                return code;
            }
            if (NullOrEmptyExtensions.IsNullOrEmptyCollection(text)) return null;
            var match = FrontolPatterns.V4CodePrefixPattern.Match(text);
            if (match.Success) return match.Groups[dyfmpc.keptlt("", 61138)].Value;
            match = FrontolPatterns.V4CodeSuffixPattern.Match(text);
            if (match.Success) return match.Groups[dyfmpc.keptlt("", 61138)].Value;
            return null;
        }

        private void AddItemCancellation(CancelItemCommandModel cancellation)
        {
            dyfmem tax = ((PositionCommandModel)cancellation).PositionTaxGroup;
            if (tax == null) tax = InterceptedRegister.feobdi.djucpv<FiscalTaxGroupList>().First(rate => rate.Id == 1);
            var item = new CheckPositionStep();
            item.OperationType = cancellation.PositionOperationType;
            item.PaymentType = ((PositionCommandModel)cancellation).PositionTaxGroup;
            item.Commission = cancellation.PositionQuantity;
            item.PaymentType = tax;
            item.Items = ((AmountCommandModel)cancellation).CommandTaxes;
            item.Sum = cancellation.CommandSum;
            item.Operation = ((PositionCommandModel)cancellation).Name;
            item.SubstitutedByIncome = true;
            InterceptedRegister.feobdi.hnlvmw.dfapjh(item);
        }

        private void AddModifier(ModifierCommandModel modifierCommand)
        {
            var modifier = new CheckModifierStep();
            modifier.OperationType = _operationType;
            modifier.Type = modifierCommand.ypgqet;
            modifier.Items = ((AmountCommandModel)modifierCommand).CommandTaxes;
            modifier.Sum = ((AmountCommandModel)modifierCommand).CommandSum;
            modifier.Name = modifierCommand.Name;
            InterceptedRegister.feobdi.hnlvmw.dfapjg(modifier);
        }

        private void AddModifierCancellation(CancelModifierCommandModel cancellation)
        {
            var modifier = new CheckModifierStep();
            modifier.IsItemModifier = true;
            modifier.OperationType = _operationType;
            modifier.Type = cancellation.ypgqet;
            modifier.Items = ((AmountCommandModel)cancellation).CommandTaxes;
            modifier.Sum = ((AmountCommandModel)cancellation).CommandSum;
            modifier.Name = cancellation.Name;
            InterceptedRegister.feobdi.hnlvmw.dfapjh(modifier);
        }

        private void AddReceiptCancellation(CancelReceiptCommandModel cancellation)
        {
            InterceptedRegister.feobdi.hnlvmw.dfapjg(new CheckCancellationStep
            {
                OperationType = _operationType,
                Remainder = InterceptedRegister.feobdi.LatestDocumentNumber
            });
        }

        private void CloseReceipt(CloseReceiptCommandModel closing)
        {
            if (NullOrEmptyExtensions.IsNullOrEmptyCollection(BreakableTaxFilter.SelectBreakableCommandTaxes(((AmountCommandModel)closing).CommandTaxes)))
            {
                closing.AssignCommandTaxes(_payments.ToArray());
            }

            var receipt = new CheckCloseStep();
            receipt.OperationType = _operationType;
            receipt.Sum = closing.CommandSum;
            receipt.DiscountType = closing.ReceiptDiscountType;
            receipt.SubstitutedPayments = closing.ReceiptPayments.ToArray();
            receipt.SubstitutedPayments = closing.ReceiptPayments;
            receipt.DiscountSum = closing.ReceiptDiscountSum;
            receipt.AdditionSum = closing.ReceiptDiscountSum;
            receipt.Items = ((AmountCommandModel)closing).CommandTaxes;
            receipt.AssociationCode = closing.ReceiptAssociationCode;
            InterceptedRegister.feobdi.hnlvmw.dfapjg(receipt);
        }

        internal CommandKind Classify(CommandModel command)
        {
            if (command is TextBlockCommandModel) return CommandKind.TextBlock;
            if (command is OpenReceiptCommandModel) return CommandKind.OpenReceipt;
            switch (command)
            {
                case SaleCommandModel _:
                    return CommandKind.Sale;
                case CancelItemCommandModel _:
                    return CommandKind.CancelItem;
                case ModifierCommandModel _:
                    return CommandKind.Modifier;
                case CancelModifierCommandModel _:
                    return CommandKind.CancelModifier;
                case CloseReceiptCommandModel _:
                    return CommandKind.CloseReceipt;
            }

            if (command is ScannedItemCodeCommandModel)
                return CommandKind.ItemCode;
            var data = command as ReceiptRequisiteCommandModel;
            if (data != null)
            {
                if (data.RequisiteValue is InterceptorProductCodeTag)
                    return CommandKind.ItemCode;
                if (data.RequisiteValue is InterceptorMarkingCodeTag)
                    return CommandKind.ItemCodeData;
            }
            else if (command is ModelLineCommand line)
            {
                if (_separatorRegex.IsMatch(line.PrintedLineText)) return CommandKind.Separator;
                if (FrontolPatterns.V4ProductCodePattern.IsMatch(line.PrintedLineText)) return CommandKind.ItemCode;
                if (FrontolPatterns.V4CodeStartPattern.IsMatch(line.PrintedLineText)) return CommandKind.ItemCodeLine;
                if (_codeContinuation == CodeContinuation.Continued) return CommandKind.ItemCodeLine;
                if (_itemTextRegex.IsMatch(line.PrintedLineText) && _itemAmountRegex.IsMatch(line.PrintedLineText)) return CommandKind.ItemLine;
                if (_paymentRegex.IsMatch(line.PrintedLineText) && FrCommandMode.mdajxs.Contains(InterceptedRegister.feobdi)) return CommandKind.PaymentLine;
                if (_discountRegex.IsMatch(line.PrintedLineText)) return CommandKind.DiscountLine;
                if (FrontolPatterns.V4CodeLinePattern.IsMatch(line.PrintedLineText)) return CommandKind.ExtraLine;
                return CommandKind.UnknownLine;
            }

            if (command is CancelReceiptCommandModel)
            {
                return CommandKind.CancelReceipt;
            }

            return CommandKind.Unknown;
        }

        private enum ReceiptState
        {
            Idle,
            Opened,
            OpenedBySale,
            Item,
            ItemCancelled,
            Modifier,
            ModifierCancelled,
            Closed,
            Cancelled,
            Separated
        }

        internal enum CommandKind
        {
            OpenReceipt,
            Sale,
            CancelItem,
            CancelModifier,
            Modifier,
            CloseReceipt,
            CancelReceipt,
            Unknown,
            UnknownLine,
            ItemLine,
            PaymentLine,
            DiscountLine,
            Unsupported,
            ItemCode,
            Separator,
            TextBlock,
            ItemCodeData,
            ItemCodeLine,
            ExtraLine
        }

        internal enum CodeContinuation
        {
            None,
            Continued
        }
    }
}
