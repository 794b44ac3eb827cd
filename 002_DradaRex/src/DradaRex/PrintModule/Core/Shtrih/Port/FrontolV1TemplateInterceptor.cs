using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Models;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens.Values;

namespace DradaRex.PrintModule.Core.Shtrih.Port
{
    [Interceptor(InterceptorType.FrontolV1Template)]
    internal class FrontolV1TemplateInterceptor : InterceptorBase
    {
        private readonly Regex versionRegex;
        private readonly Regex descriptionRegex;
        private readonly Regex positionRegex;
        private readonly Regex discountRegex;
        private readonly Regex totalRegex;
        private readonly Regex openShiftRegex;
        private readonly StateMachine<ParserState, CommandTrigger> stateMachine;
        private string positionName;
        private OperationTypeEnum operationType;
        private List<ReceiptItem> items;
        private PaymentType paymentType;
        private decimal paymentAmount;

        public FrontolV1TemplateInterceptor(ShtrihPort port) : base(port)
        {
            versionRegex = new Regex(@"^\<VER\:([0-9\.]+)\>$");
            descriptionRegex = new Regex(@"^\<D:((?:[0-9a-zA-Zа-яА-Я\.\, \-\(\)\+]+ +)*(?:[0-9a-zA-Zа-яА-Я\.\, \-\(\)\+]+))\>$");
            positionRegex = new Regex(@"^\<D:(.{4})([0-9.]{5})(?:\*([0-9.]+))? = ([0-9.,]+)\>$");
            discountRegex = new Regex(@"^([+-])?эк\=([0-9,.]+)(?: (.+))?$");
            totalRegex = new Regex(@"^Итог\=([\d\.\,]+)$");
            openShiftRegex = new Regex(@"^И\=Открыть смену\.$");
            stateMachine = new StateMachine<ParserState, CommandTrigger>(ParserState.Initial);
            stateMachine.Permit(CommandTrigger.OpenReceipt, ParserState.ReceiptOpened);
            stateMachine.Permit(CommandTrigger.VersionLine, ParserState.ServiceText, ParserState.ItemsStarted);
            stateMachine.Permit(CommandTrigger.VersionLine, ParserState.Total, ParserState.ServiceText);
            stateMachine.Permit(CommandTrigger.TextLine, ParserState.ReceiptOpened, ParserState.ServiceText);
            stateMachine.Permit(CommandTrigger.TextLine, ParserState.ItemsStarted, ParserState.Description);
            stateMachine.Permit(CommandTrigger.TextLine, ParserState.Description, ParserState.Description);
            stateMachine.Permit(CommandTrigger.TextLine, ParserState.Position, ParserState.Description);
            stateMachine.Permit(CommandTrigger.TextLine, ParserState.Discount, ParserState.Description);
            stateMachine.Permit(CommandTrigger.PositionLine, ParserState.Description, ParserState.Position);
            stateMachine.Permit(CommandTrigger.DiscountLine, ParserState.Position, ParserState.Discount);
            stateMachine.Permit(CommandTrigger.VersionLine, ParserState.Position, ParserState.ItemsFinished);
            stateMachine.Permit(CommandTrigger.VersionLine, ParserState.Discount, ParserState.ItemsFinished);
            stateMachine.Permit(CommandTrigger.TextLine, ParserState.ItemsFinished, ParserState.ItemsFinished);
            stateMachine.Permit(CommandTrigger.TextLine, ParserState.ServiceText);
            stateMachine.Permit(CommandTrigger.TotalLine, ParserState.Total);
            stateMachine.Permit(CommandTrigger.CloseReceipt, ParserState.ReceiptClosed);
            stateMachine.Permit(CommandTrigger.Payment, ParserState.Payment);
            stateMachine.Permit(CommandTrigger.CancelReceipt, ParserState.Cancelled);
        }

        public override void Intercept(ShtrihCommand command)
        {
            try
            {
                var current = PrintContext.Current.CurrentCommand;
                var trigger = GetTrigger(current);

                if (trigger == CommandTrigger.Ignored)
                    return;

                if (trigger == CommandTrigger.Unknown)
                {
                    Fail(ErrorCode.UnknownCommand);
                }
                else if (trigger == CommandTrigger.PrintPosition)
                {
                    PrintPosition((PrintPositionCommand)command);
                    return;
                }

                var line = string.Empty;
                var lineCommand = current as PrintLineCommand;

                if (lineCommand != null)
                    line = lineCommand.Text.Trim();

                var state = stateMachine.Fire(trigger);

                switch (state)
                {
                    case ParserState.ReceiptOpened:
                        if (PrintContext.Current[@"ТипСтрокиЧека"] != 1)
                            Fail(ErrorCode.NotSupported, "not implemented for ");

                        positionName = string.Empty;
                        items = new List<ReceiptItem>(60);
                        operationType = ((OpenReceiptCommand)current).OperationType;
                        PrintContext.Current.Receipt.Start();
                        break;
                    case ParserState.Description:
                    {
                        var match = descriptionRegex.Match(line);

                        if (match.Success)
                            positionName += @" " + match.Groups[1].Value;
                        else
                            positionName += @" " + line;
                        break;
                    }
                    case ParserState.Position:
                    {
                        var match = positionRegex.Match(line);
                        var position = new PositionItem
                        {
                            OperationType = operationType,
                            Section = PrintContext.Current.GetDictionary<SectionDictionary>().First(),
                            Name = positionName,
                            Quantity =
                                NumberParser.ParseDecimal(match.Groups[3].Value),
                            Price =
                                NumberParser.ParseDecimal(match.Groups[2].Value),
                            Payments = new PaymentEntry[0]
                        };

                        position.Amount = Math.Round(position.Quantity*position.Price, 2, MidpointRounding.ToEven);

                        items.Add(position);
                        positionName = string.Empty;
                        break;
                    }
                    case ParserState.Discount:
                    {
                        var match = discountRegex.Match(line);
                        var amount = NumberParser.ParseDecimal(match.Groups[2].Value);
                        var sign = match.Groups[1].Value;
                        var text = match.Groups[3].Value;

                        if (amount != decimal.Zero)
                        {
                            var position = items.OfType<PositionItem>().Last();
                            items.Add(new ModifierItem
                            {
                                Amount = amount,
                                IsPercent = false,
                                ModifierType = sign == @"+" ? ModifierTypeEnum.Markup : ModifierTypeEnum.Discount,
                                Name = sign + text + @" " + position.Name,
                                Payments = new PaymentEntry[0],
                                OperationType = operationType
                            });
                        }

                        break;
                    }
                    case ParserState.Total:
                    {
                        var match = totalRegex.Match(line);
                        // в строке итога только сумма: вид оплаты — первый, наличные
                        paymentType = PrintContext.Current.GetDictionary<PaymentTypeDictionary>()
                            .FirstOrDefault();

                        if (paymentType == null)
                            Fail(ErrorCode.InvalidData, @"Извещение по Складским Остаткам с номером не зарегистрировано");

                        paymentAmount = NumberParser.ParseDecimal(match.Groups[1].Value);
                        break;
                    }
                    case ParserState.Cancelled:
                    {
                        var cancel = new CancelItem
                        {
                            OperationType = operationType,
                            Cashier = PrintContext.Current.Cashier
                        };

                        PrintContext.Current.Receipt.Add(cancel);
                        return;
                    }
                    case ParserState.Payment:
                    {
                        var paymentCommand = (PaymentCommand)current;

                        var payment = new PaymentItem
                        {
                            OperationType = operationType,
                            Amount = paymentCommand.Sum,
                            Change = paymentCommand.Change,
                            Attributes = paymentCommand.Attributes.ToArray(),
                            Comment = paymentCommand.Comment
                        };

                        payment.Payments = new PaymentEntry[1]
                        {
                            new PaymentEntry
                            {
                                PaymentType = paymentType,
                                Received = paymentAmount,
                                Amount = paymentAmount,
                                Total = payment.Amount
                            }
                        };

                        paymentCommand.Payments[0] = payment.Payments[0];
                        PrintContext.Current.Receipt.Add(payment);
                        paymentType = null;
                        paymentAmount = default(decimal);
                        return;
                    }
                    case ParserState.ReceiptClosed:
                    {
                        var closeCommand = (CloseReceiptCommand) current;
                        var difference = items.Sum(item => item.SignedAmount) - closeCommand.Sum;
                        
                        if (difference != decimal.Zero)
                        {
                            var correction = new PositionItem
                            {
                                OperationType = operationType,
                                Amount = Math.Abs(difference),
                                Name =
                                    @"Чек скорректирован с целью выравнивания фискальных документов в приходной и расходной чековых лентах",
                                Payments =
                                    items.Take(1).SelectMany(item => item.Payments).Select(entry => new PaymentEntry { PaymentType = entry.PaymentType })
                                        .ToArray(),
                                IsStorno = difference > decimal.Zero,
                                Quantity = Math.Abs(difference),
                                Price = decimal.One,
                                Section = closeCommand.Section
                            };

                            PrintContext.Current.Receipt.AddCorrection(correction);
                        }

                        items.OfType<PositionItem>().ToList().ForEach(position =>
                        {
                            PrintContext.Current.Receipt.Add(position);
                        });
                        items.OfType<ModifierItem>().ToList().ForEach(modifier =>
                        {
                            PrintContext.Current.Receipt.Add(modifier);
                        });
                        break;
                    }
                }

                stateMachine.Commit(trigger);
            }
            catch (StateMachineException exception)
            {
                throw new PrintException(ErrorCode.InvalidData, @"" + exception.Message);
            }
        }
        
        private void PrintPosition(PrintPositionCommand command)
        {
            if (command.Position != null)
                PrintContext.Current.Receipt.Add(command.Position);
        }

        private CommandTrigger GetTrigger(ShtrihCommand command)
        {
            if (command is OpenReceiptCommand)
                return CommandTrigger.OpenReceipt;

            if (command is PrintPositionCommand)
                return CommandTrigger.PrintPosition;

            if (command is PrintLineCommand)
            {
                var text = ((PrintLineCommand) command).Text.Trim();

                if (versionRegex != null && versionRegex.IsMatch(text))
                    return CommandTrigger.VersionLine;

                if (positionRegex != null && positionRegex.IsMatch(text))
                    return CommandTrigger.PositionLine;

                if (totalRegex != null && totalRegex.IsMatch(text))
                    return CommandTrigger.TotalLine;

                if (openShiftRegex.IsMatch(text))
                    return CommandTrigger.Ignored;

                if (discountRegex != null && discountRegex.IsMatch(text))
                    return CommandTrigger.DiscountLine;

                return CommandTrigger.TextLine;
            }

            if (command is CloseReceiptCommand)
                return CommandTrigger.CloseReceipt;

            if (command is PaymentCommand)
                return CommandTrigger.Payment;

            if (command is CancelReceiptCommand)
                return CommandTrigger.CancelReceipt;

            if (command is UnsupportedCommand)
                return CommandTrigger.Unknown;
            
            return CommandTrigger.Ignored;
        }

        private enum ParserState
        {
            Initial,
            ReceiptOpened,
            Description,
            Position,
            Discount,
            Total,
            Cancelled,
            Payment,
            ItemsStarted,
            ReceiptClosed,
            ServiceText,
            ItemsFinished
        }

        private enum CommandTrigger
        {
            Ignored,
            OpenReceipt,
            VersionLine,
            TextLine,
            TotalLine,
            PositionLine,
            CancelReceipt,
            Payment,
            Unknown,
            CloseReceipt,
            DiscountLine,
            PrintPosition
        }
    }
}
