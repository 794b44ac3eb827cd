using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Models;
using DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt;
using DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt.Base;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses.Base;
using DradaRex.PrintModule.Core.Shtrih.Providers.Interfaces;
using DradaRex.Resources;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptor
{
    /// <summary>
    /// Интерсептор для типа 1С с нашим шаблоном версия 2
    /// </summary>
    [Interceptor(InterceptorType.OneCWithTemplateV2)]
    internal class OneCWithTemplateV2Interceptor : INextCommandDataInterceptor
    {
        #region Fields

        private enum CommandInnerType
        {
            None,
            OpenReceipt,
            CloseReceipt,
            CancelReceipt,
            PositionName,
            TextLine,
            PositionDetails,
            Product,
            Footer
        }

        private enum CommandType
        {
            Unknown,
            OpenReceipt,
            Text,
            Product,
            CloseReceipt,
            UnexpectedCommand,
            CancelReceipt,
            PositionHeader,
            PositionDetails,
            MarkCode,
            DangleData,
            TagText,
            MarkCodePart,
            AdditionalText
        }

        /// <summary>
        /// Состояние чтения кода маркировки, разбитого на несколько строк
        /// </summary>
        internal enum MarkCodeReadingState
        {
            Completed,
            Reading
        }

        private readonly StateMachine<CommandInnerType, CommandType> _commandFormationWorkFlow;

        private readonly Regex _positionRegexec;
        private readonly Regex _paymentPositionRegexec;

        private string _row;

        private OperationTypeEnum _currentOperationType;

        /// <summary>
        /// Позиции, собранные из текстовых строк
        /// </summary>
        private readonly List<ReceiptItem> _products;

        /// <summary>
        /// Состояние чтения кода маркировки
        /// </summary>
        private MarkCodeReadingState _markCodeReadingState;

        #endregion

        #region Constructors

        public OneCWithTemplateV2Interceptor(SharedStateFields sm) : base(sm)
        {
            _positionRegexec = new Regex(@"^Позиция №(.*)$");
            _paymentPositionRegexec = new Regex(@"Количество:(.*) Сумма:(.*)Цена:(.*)");

            _markCodeReadingState = MarkCodeReadingState.Completed;
            _commandFormationWorkFlow = new StateMachine<CommandInnerType, CommandType>(CommandInnerType.None);
            _commandFormationWorkFlow.AddTransition(CommandType.OpenReceipt, CommandInnerType.OpenReceipt);
            _commandFormationWorkFlow.AddTransition(CommandType.Text, CommandInnerType.OpenReceipt, CommandInnerType.TextLine);
            _commandFormationWorkFlow.AddTransition(CommandType.Text, CommandInnerType.PositionName, CommandInnerType.PositionName);
            _commandFormationWorkFlow.AddTransition(CommandType.Text, CommandInnerType.TextLine, CommandInnerType.TextLine);
            _commandFormationWorkFlow.AddTransition(CommandType.Text, CommandInnerType.Product, CommandInnerType.Footer);
            _commandFormationWorkFlow.AddTransition(CommandType.Text, CommandInnerType.Footer, CommandInnerType.Footer);
            _commandFormationWorkFlow.AddTransition(CommandType.PositionHeader, CommandInnerType.OpenReceipt, CommandInnerType.PositionName);
            _commandFormationWorkFlow.AddTransition(CommandType.PositionHeader, CommandInnerType.TextLine, CommandInnerType.PositionName);
            _commandFormationWorkFlow.AddTransition(CommandType.PositionDetails, CommandInnerType.PositionName, CommandInnerType.PositionDetails);
            _commandFormationWorkFlow.AddTransition(CommandType.Text, CommandInnerType.PositionDetails, CommandInnerType.TextLine);
            _commandFormationWorkFlow.AddTransition(CommandType.Product, CommandInnerType.Product);
            _commandFormationWorkFlow.AddTransition(CommandType.CancelReceipt, CommandInnerType.CancelReceipt);
            _commandFormationWorkFlow.AddTransition(CommandType.CloseReceipt, CommandInnerType.CloseReceipt);
            _products = new List<ReceiptItem>();
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        public override void Intercept(ICommandData commandData)
        {
            try
            {
                var command = SharedState.Receipt.CurrentCommandData;
                var commandType = GetCommandType(command);
                if (commandType != CommandType.MarkCodePart)
                {
                    _markCodeReadingState = MarkCodeReadingState.Completed;
                }

                switch (commandType)
                {
                    case CommandType.DangleData:
                        AddDangleData((HeaderData)commandData);
                        return;

                    case CommandType.Unknown:
                        return;

                    case CommandType.MarkCode:
                        SetMarkCode(commandData);
                        return;

                    case CommandType.MarkCodePart:
                        AppendMarkCodePart((TextLine)commandData);
                        return;

                    case CommandType.AdditionalText:
                        AddAdditionalText((TextLine)commandData);
                        return;

                    case CommandType.TagText:
                        AddTagText((TagData)commandData);
                        return;

                    case CommandType.UnexpectedCommand:
                        SetError(DevicesErrorCodes.UnexpectedCommand);
                        break;
                }

                var textCommand = command as TextLine;
                var entityType = _commandFormationWorkFlow.Transition(commandType);
                switch (entityType)
                {
                    case CommandInnerType.OpenReceipt:
                        _row = string.Empty;
                        _currentOperationType = ((Operation)command).Type;
                        _products.Clear();
                        SharedState.Receipt.Content.Clear();
                        break;

                    case CommandInnerType.PositionName:
                        if (string.IsNullOrEmpty(_row))
                        {
                            var positionMatch = _positionRegexec.Match(textCommand.Text);
                            _row = positionMatch.Groups[1].Value;
                        }
                        else
                        {
                            _row = string.Concat(_row, "<br/>", textCommand.Text);
                        }

                        break;

                    case CommandInnerType.PositionDetails:
                        var paymentPositionMatch = _paymentPositionRegexec.Match(textCommand.Text);
                        var quantity = paymentPositionMatch.Groups[1].Value.Replace("<br/>", string.Empty);
                        var sum = paymentPositionMatch.Groups[2].Value.Replace("<br/>", string.Empty);
                        var price = paymentPositionMatch.Groups[3].Value.Replace("<br/>", string.Empty);
                        var positionItem = new ProductItem
                        {
                            Text = _row,
                            OperationType = _currentOperationType,
                            IsDiscount = false,
                            Quantity = decimal.Parse(quantity),
                            Sum = decimal.Parse(sum),
                            Price = decimal.Parse(price)
                        };

                        if (paymentPositionMatch.Groups[4].Success)
                        {
                            positionItem.Discount = decimal.Parse(paymentPositionMatch.Groups[4].Value.Replace("<br/>", string.Empty));
                        }

                        _products.Add(positionItem);
                        _row = string.Empty;
                        break;

                    case CommandInnerType.Product:
                        var oProductCommand = (Product)command;
                        foreach (var product in _products.OfType<ProductItem>())
                        {
                            product.Section = oProductCommand.Section;
                            product.Taxes = new Tax[0];
                            SharedState.Receipt.Content.Add(product);
                        }

                        foreach (var modifier in _products.OfType<ModifierItem>())
                        {
                            SharedState.Receipt.Content.AddModifierPosition(new ProductItem
                            {
                                Price = Math.Abs(modifier.Sum),
                                Sum = Math.Abs(modifier.Sum),
                                Quantity = decimal.One,
                                Section = oProductCommand.Section,
                                OperationType = _currentOperationType,
                                Text = $"{modifier.Type.GetDisplayName()} {modifier.Type}",
                                IsDiscount = modifier.Type == ModifierTypeEnum.Discount,
                                Taxes = new Tax[0]
                            });
                        }

                        break;

                    case CommandInnerType.CancelReceipt:
                        SharedState.Receipt.Content.Add(new CancelReceiptItem
                        {
                            OperationType = _currentOperationType,
                            ReceiptNumber = SharedState.Receipt.Number
                        });
                        return;

                    case CommandInnerType.CloseReceipt:
                        AddCloseReceipt((CloseReceipt)command);
                        return;
                }

                _commandFormationWorkFlow.MoveNext(commandType);
            }
            catch (StateMachineException e)
            {
                throw new ApplicationDeviceException(DevicesErrorCodes.ReceiptInterceptionError, $"{SharedString.ReceiptFormationError} {e.Message}");
            }
        }

        #endregion

        #region Private methods

        private void AddAdditionalText(TextLine textLine)
        {
            var text = textLine.Text;
            if (!InterceptorRegex.AdditionalText.IsMatch(text))
            {
                return;
            }

            var additionalText = InterceptorRegex.AdditionalText.Match(text).Groups[1].Value;
            SharedState.Receipt.Content.Add(additionalText);
        }

        private void AddTagText(TagData tagData)
        {
            var product = SharedState.Receipt.OfType<Product>().LastOrDefault();
            if (product == null)
            {
                return;
            }

            var tag = (TextTag)tagData.Tag;
            product.MarkCode = TagConverter.ToText(tag.Data);
            SharedState.Receipt.Content.Add(product.MarkCode);
        }

        private void AppendMarkCodePart(TextLine textLine)
        {
            string markCodePart = null;
            if (_markCodeReadingState == MarkCodeReadingState.Reading)
            {
                markCodePart = textLine.Text;
            }

            if (InterceptorRegex.MarkCodeStart.IsMatch(textLine.Text))
            {
                markCodePart = InterceptorRegex.MarkCodeStart.Match(textLine.Text).Groups[1].Value;
                _markCodeReadingState = MarkCodeReadingState.Reading;
            }

            if (InterceptorRegex.MarkCodeEnd.IsMatch(textLine.Text))
            {
                markCodePart = InterceptorRegex.MarkCodeEnd.Match(textLine.Text).Groups[1].Value;
                _markCodeReadingState = MarkCodeReadingState.Completed;
            }

            if (string.IsNullOrEmpty(markCodePart))
            {
                return;
            }

            var product = SharedState.Receipt.OfType<Product>().LastOrDefault();
            if (product == null)
            {
                return;
            }

            product.MarkCode += markCodePart;
            SharedState.Receipt.Content.SetMarkCode(product.MarkCode);
        }

        private void SetMarkCode<TCommand>(TCommand command) where TCommand : ICommandData
        {
            string markCode = null;
            var textLine = command as TextLine;
            if (textLine != null)
            {
                markCode = InterceptorRegex.MarkCode.Match(textLine.Text).Groups[1].Value;
            }
            else
            {
                var markCodeData = command as MarkCodeData;
                if (markCodeData != null)
                {
                    markCode = markCodeData.Code.Value;
                }
                else
                {
                    var tagData = command as TagData;
                    var markCodeTag = tagData?.Tag as MarkCodeTag;
                    if (markCodeTag != null)
                    {
                        markCode = markCodeTag.Code.Value;
                    }
                }
            }

            if (string.IsNullOrEmpty(markCode))
            {
                return;
            }

            var product = SharedState.Receipt.OfType<Product>().LastOrDefault();
            if (product == null)
            {
                return;
            }

            product.MarkCode = markCode;
            SharedState.Receipt.Content.SetMarkCode(markCode);
        }

        private CommandType GetCommandType(ICommandData command)
        {
            if (command is Operation)
            {
                return CommandType.OpenReceipt;
            }

            if (command is HeaderData)
            {
                return CommandType.DangleData;
            }

            if (command is TextLine textLine)
            {
                var text = textLine.Text.Trim();
                if (InterceptorRegex.MarkCode.IsMatch(text))
                {
                    return CommandType.MarkCode;
                }

                if (InterceptorRegex.MarkCodeStart.IsMatch(text))
                {
                    return CommandType.MarkCodePart;
                }

                if (_markCodeReadingState == MarkCodeReadingState.Reading)
                {
                    return CommandType.MarkCodePart;
                }

                if (InterceptorRegex.AdditionalText.IsMatch(text))
                {
                    return CommandType.AdditionalText;
                }

                if (_positionRegexec.IsMatch(text))
                {
                    return CommandType.PositionHeader;
                }

                if (_paymentPositionRegexec.IsMatch(text))
                {
                    return CommandType.PositionDetails;
                }

                return CommandType.Text;
            }

            if (command is MarkCodeData)
            {
                return CommandType.MarkCode;
            }

            if (command is TagData tagData)
            {
                if (tagData.Tag is MarkCodeTag)
                {
                    return CommandType.MarkCode;
                }

                if (tagData.Tag is TextTag)
                {
                    return CommandType.TagText;
                }
            }

            if (command is Product)
            {
                return CommandType.Product;
            }

            if (command is CloseReceipt)
            {
                return CommandType.CloseReceipt;
            }

            if (command is CancelReceipt)
            {
                return CommandType.CancelReceipt;
            }

            if (command is ServiceCommand)
            {
                return CommandType.UnexpectedCommand;
            }

            return CommandType.Unknown;
        }

        private void AddDangleData(HeaderData headerData)
        {
            if (headerData.Item != null)
            {
                SharedState.Receipt.Content.Add(headerData.Item);
            }
        }

        private void AddCloseReceipt(CloseReceipt closeReceipt)
        {
            SharedState.Receipt.Content.Add(new CloseReceiptItem
            {
                OperationType = _currentOperationType,
                Sum = closeReceipt.Sum,
                Payments = closeReceipt.Payments.ToArray(),
                Change = closeReceipt.Change,
                Text = closeReceipt.Text
            });
        }
        #endregion
    }
}
