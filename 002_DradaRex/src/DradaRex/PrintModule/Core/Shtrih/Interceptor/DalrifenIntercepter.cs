using System;
using System.Linq;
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
    /// Перехватчик чека для Dalrifen
    /// </summary>
    [Interceptor(InterceptorType.Dalrifen)]
    internal class DalrifenIntercepter : INextCommandDataInterceptor
    {
        #region Fields

        private readonly StateMachine<CommandInnerType, CommandType> _commandFormationWorkFlow;

        private string _row;

        private OperationTypeEnum _currentOperationType;

        #endregion

        #region Constructors

        public DalrifenIntercepter(SharedStateFields sm) : base(sm)
        {
            _commandFormationWorkFlow = new StateMachine<CommandInnerType, CommandType>(CommandInnerType.None);
            _commandFormationWorkFlow.AddTransition(CommandType.OpenReceipt, CommandInnerType.None, CommandInnerType.OpenReceipt);
            _commandFormationWorkFlow.AddTransition(CommandType.TextLine, CommandInnerType.OpenReceipt, CommandInnerType.TextLine);
            _commandFormationWorkFlow.AddTransition(CommandType.TextLine, CommandInnerType.TextLine, CommandInnerType.TextLine);
            _commandFormationWorkFlow.AddTransition(CommandType.TextLine, CommandInnerType.Product, CommandInnerType.TextLine);
            _commandFormationWorkFlow.AddTransition(CommandType.TextLine, CommandInnerType.Modifier, CommandInnerType.TextLine);
            _commandFormationWorkFlow.AddTransition(CommandType.Product, CommandInnerType.TextLine, CommandInnerType.Product);
            _commandFormationWorkFlow.AddTransition(CommandType.Modifier, CommandInnerType.Product, CommandInnerType.Modifier);
            _commandFormationWorkFlow.AddTransition(CommandType.CloseReceipt, CommandInnerType.TextLine, CommandInnerType.CloseReceipt);
            _commandFormationWorkFlow.AddTransition(CommandType.CloseReceipt, CommandInnerType.Modifier, CommandInnerType.CloseReceipt);
            _commandFormationWorkFlow.AddTransition(CommandType.CloseReceipt, CommandInnerType.Product, CommandInnerType.CloseReceipt);
            _commandFormationWorkFlow.AddTransition(CommandType.CancelReceipt, CommandInnerType.None, CommandInnerType.CancelReceipt);
        }

        #endregion

        #region Public methods

        /// <inheritdoc />
        public override void Intercept(ICommandData commandData)
        {
            try
            {
                var commandType = GetCommandType(commandData);
                switch (commandType)
                {
                    case CommandType.DangleData:
                        AddDangleData((HeaderData)commandData);
                        return;
                    case CommandType.Unknown:
                        return;
                    case CommandType.UnexpectedCommand:
                        SetError(DevicesErrorCodes.UnexpectedCommand);
                        break;
                    case CommandType.CancelReceipt:
                        _commandFormationWorkFlow.SetState(CommandInnerType.None);
                        break;
                }

                var entityType = _commandFormationWorkFlow.Transition(commandType);
                switch (entityType)
                {
                    case CommandInnerType.OpenReceipt:
                        _currentOperationType = ((Operation)commandData).Type;
                        _row = string.Empty;
                        SharedState.Receipt.Content.Clear();
                        break;

                    case CommandInnerType.TextLine:
                        var oTextLineCommand = (TextLine)commandData;
                        _row = string.Concat(_row, "<br/>", oTextLineCommand.Text);
                        break;

                    case CommandInnerType.Product:
                        var oProductCommand = (Product)commandData;
                        SharedState.Receipt.Content.Add(new ProductItem
                        {
                            OperationType = _currentOperationType,
                            Section = oProductCommand.Section ?? SharedState.Receipt.GetEntities<Section>().First(s => s.Number == 1),
                            Quantity = oProductCommand.Quantity,
                            Sum = oProductCommand.Sum,
                            Text = _row
                        });
                        _row = string.Empty;
                        break;

                    case CommandInnerType.Modifier:
                        var oModifierCommand = (Modifier)commandData;
                        SharedState.Receipt.Content.Add(new ModifierItem
                        {
                            OperationType = _currentOperationType,
                            Type = oModifierCommand.Type,
                            Sum = oModifierCommand.Sum
                        });
                        break;

                    case CommandInnerType.CloseReceipt:
                        var oCloseReceiptCommand = (CloseReceipt)commandData;
                        SharedState.Receipt.Content.Add(new CloseReceiptItem
                        {
                            OperationType = _currentOperationType,
                            Sum = oCloseReceiptCommand.Sum,
                            Payments = oCloseReceiptCommand.Payments.ToArray(),
                            Change = oCloseReceiptCommand.Change,
                            Text = oCloseReceiptCommand.Text
                        });
                        _commandFormationWorkFlow.SetState(CommandInnerType.None);
                        return;

                    case CommandInnerType.CancelReceipt:
                        SharedState.Receipt.Content.Add(new CancelReceiptItem
                        {
                            OperationType = _currentOperationType,
                            ReceiptNumber = SharedState.Receipt.Number
                        });
                        _commandFormationWorkFlow.SetState(CommandInnerType.None);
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

        /// <summary>
        /// Добавить висячие данные в чек
        /// </summary>
        /// <param name="headerData">Команда</param>
        private void AddDangleData(HeaderData headerData)
        {
            if (headerData.Item != null)
            {
                SharedState.Receipt.Content.Add(headerData.Item);
            }
        }

        /// <summary>
        /// Получить тип команды
        /// </summary>
        /// <param name="command">Команда</param>
        /// <returns>Тип</returns>
        private static CommandType GetCommandType(ICommandData command) => command switch
                {
                    Operation _ => CommandType.OpenReceipt,
                    HeaderData _ => CommandType.DangleData,
                    TextLine _ => CommandType.TextLine,
                    Product _ => CommandType.Product,
                    Modifier _ => CommandType.Modifier,
                    CloseReceipt _ => CommandType.CloseReceipt,
                    CancelReceipt _ => CommandType.CancelReceipt,
                    ServiceCommand _ => CommandType.UnexpectedCommand,
                    _ => CommandType.Unknown,
                };
        #endregion

        #region Enum Declaring

        /// <summary>
        /// Типы состояния
        /// </summary>
        private enum CommandInnerType
        {
            /// <summary>
            /// Ничего
            /// </summary>
            None,

            /// <summary>
            /// Открытие операции
            /// </summary>
            OpenReceipt,

            /// <summary>
            /// Текстовая строка
            /// </summary>
            TextLine,

            /// <summary>
            /// Позиция
            /// </summary>
            Product,

            /// <summary>
            /// Скидка или наценка
            /// </summary>
            Modifier,

            /// <summary>
            /// Закрытие чека
            /// </summary>
            CloseReceipt,

            /// <summary>
            /// Аннулирование чека
            /// </summary>
            CancelReceipt
        }

        /// <summary>
        /// Типы команд
        /// </summary>
        private enum CommandType
        {
            OpenReceipt,
            TextLine,
            Product,
            Modifier,
            CloseReceipt,
            Unknown,
            UnexpectedCommand,
            CancelReceipt,
            DangleData
        }

        #endregion
    }
}
