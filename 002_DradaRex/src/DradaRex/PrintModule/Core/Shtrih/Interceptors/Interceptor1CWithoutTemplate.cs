using System;
using System.Linq;
using System.Text.RegularExpressions;

using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Messages;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Core.Shtrih.Messages.OFDCommands;
using DradaRex.Utils.Dictionaries;
using DradaRex.Utils.Strings;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    [Interceptor(InterceptorType.OneCWithoutTemplate)]
    class Interceptor1CWithoutTemplate : InterceptorBase
    {
        private readonly SimpleStateMachine<StateTransition, MessageType> stateMachine;
        private string fiscalData;
        private string err;
        private OperationTypeEnum operationType;
        private const int maxProductNameLength = 255;
        private const int maxInn = 50;
        private State state;

        private enum StateTransition
        {
            Start,
            DepartmentSelected,
            StringReceived,
            PositionReceived,
            FiscalEndReceived,
            ResultQueryPassed,
            ModifierReceived,
        }

        private enum MessageType
        {
            Unknown,
            OpenInfoPanel,
            StringMessage,
            Position,
            PrintFiscalEnd,
            RepeatFiscalEnd,
            ResultQuery,
            Modifier,
            ClientData,
            CloseInfoPanel,
            CodeResponse,
            McnList,
            FiscalData,
        }

        internal enum State
        {
            Default,
            McnList,
        }

        public Interceptor1CWithoutTemplate(InterceptPrintInfo printInfo) : base(printInfo)
        {
            this.state = State.Default;

            this.stateMachine = new SimpleStateMachine<StateTransition, MessageType>(StateTransition.Start);
            this.stateMachine.Add(MessageType.OpenInfoPanel, StateTransition.DepartmentSelected);
            this.stateMachine.Add(MessageType.StringMessage, StateTransition.DepartmentSelected, StateTransition.StringReceived);
            this.stateMachine.Add(MessageType.StringMessage, StateTransition.StringReceived, StateTransition.StringReceived);
            this.stateMachine.Add(MessageType.StringMessage, StateTransition.PositionReceived, StateTransition.StringReceived);
            this.stateMachine.Add(MessageType.Position, StateTransition.StringReceived, StateTransition.PositionReceived);
            this.stateMachine.Add(MessageType.Modifier, StateTransition.PositionReceived, StateTransition.ModifierReceived);
            this.stateMachine.Add(MessageType.StringMessage, StateTransition.ModifierReceived, StateTransition.StringReceived);
            this.stateMachine.Add(MessageType.ResultQuery, StateTransition.ResultQueryPassed);
            this.stateMachine.Add(MessageType.PrintFiscalEnd, StateTransition.FiscalEndReceived);
        }

        public override void ExecuteAction(ShtrihPrintMessage message)
        {
            try
            {
                var prevmsg = this.CurrentPrintInfo.Receipt.PrevMessage;
                var type = this.DetectMessageType(prevmsg);
                if (type != MessageType.McnList)
                    this.state = State.Default;

                switch (type)
                {
                    case MessageType.CloseInfoPanel:
                        this.ProcessCloseInfoPanel((CloseInfoPanel)prevmsg);
                        return;

                    case MessageType.Unknown:
                        return;

                    case MessageType.ClientData:
                        this.ProcessClientData(message);
                        return;

                    case MessageType.McnList:
                        this.ProcessMcnList((StringMessage)message);
                        return;

                    case MessageType.FiscalData:
                        this.ProcessFiscalData((StringMessage)message);
                        return;

                    case MessageType.CodeResponse:
                        this.ProcessCodeResponse((ResponseCommand)message);
                        return;

                    case MessageType.RepeatFiscalEnd:
                        this.ContinuePrint(ResultCode.ContinueOriginal);
                        break;
                }

                var sm = prevmsg as StringMessage;
                switch (this.stateMachine.CheckNextState(type))
                {
                    case StateTransition.DepartmentSelected:
                        this.fiscalData = string.Empty;
                        this.operationType = ((OpenInfoPanel)prevmsg).OperationType;
                        this.CurrentPrintInfo.Receipt.ReportHandler.AddJob();
                        break;
                    case StateTransition.StringReceived:
                        this.fiscalData = string.Concat(this.fiscalData, "\n", sm.Content);
                        break;
                    case StateTransition.PositionReceived:
                        var pm = (PositionMessage)prevmsg;
                        this.operationType = pm.OperationType;
                        this.ProcessPosition(pm);
                        this.err = this.fiscalData;
                        this.fiscalData = string.Empty;
                        break;
                    case StateTransition.ModifierReceived:
                        this.ProcessModifier((PositionModifierMessage)prevmsg);
                        break;

                    case StateTransition.ResultQueryPassed:
                        {
                            var end = new EndFiscalDocument
                            {
                                OperationType = operationType,
                                FiscalNumber = this.CurrentPrintInfo.Receipt.DocumentNumber,
                            };
                            this.CurrentPrintInfo.Receipt.ReportHandler.AddJob(end);
                            return;
                        }

                    case StateTransition.FiscalEndReceived:
                        this.ProcessFiscalEnd((PrintFiscalEnd)prevmsg);
                        return;
                }

                this.stateMachine.MoveNext(type);
            }
            catch (StateMachineException ex)
            {
                throw new DalUnhandledException(ResultCode.JsonDeserializationError, "Ошибка десериализации json: " + ex.Message);
            }
        }

        #region Обработчики этапов печати чека

        #region Fiscal Data
        private void ProcessFiscalData(StringMessage sMess)
        {
            var fd = sMess.Content;
            if (!FiscalDataTemplates.FzMatch.IsMatch(fd))
                return;

            var fzVal = FiscalDataTemplates.FzMatch.Match(fd).Groups["val"].Value;
            this.CurrentPrintInfo.Receipt.ReportHandler.AddingProducts(fzVal);
        }

        private void ProcessMcnList(StringMessage sMess)
        {
            string value = null;
            if (this.state == State.McnList)
                value = sMess.Content;

            if (FiscalDataTemplates.McnListStartMatch.IsMatch(sMess.Content))
            {
                value = FiscalDataTemplates.McnListStartMatch.Match(sMess.Content).Groups["val"].Value;
                this.state = State.McnList;
            }

            if (FiscalDataTemplates.McnListEndMatch.IsMatch(sMess.Content))
            {
                value = FiscalDataTemplates.McnListEndMatch.Match(sMess.Content).Groups["val"].Value;
                this.state = State.Default;
            }

            if (StringHelper.IsEmpty(value))
                return;

            var product = this.CurrentPrintInfo.Receipt.OfType<PositionMessage>().LastOrDefault();
            if (product == null)
                return;
            product.FiscalData += value;
            this.CurrentPrintInfo.Receipt.ReportHandler.UpdateFiscalData(product.FiscalData);
        }

        private void ProcessCodeResponse(ResponseCommand rc)
        {
            var product = this.CurrentPrintInfo.Receipt.OfType<PositionMessage>().LastOrDefault();
            if (product == null)
                return;
            var response = (CodeResponse)rc.Response;
            product.FiscalData = CodeFormatter.ToFiscalString(response.Code);
            this.CurrentPrintInfo.Receipt.ReportHandler.AddingProducts(product.FiscalData);
        }
        #endregion

        #region Client Data

        private void ProcessClientData<T>(T message) where T : ShtrihPrintMessage
        {
            string inn = null;
            var stringMessage = message as StringMessage;
            if (stringMessage != null)
                inn = FiscalDataTemplates.ClientDataMatch.Match(stringMessage.Content).Groups["val"].Value;
            else
            {
                var fiscalDescription = message as FiscalDescription;
                if (fiscalDescription != null)
                    inn = fiscalDescription.FiscalReceiptInfo.Text;
                else
                {
                    var responseCommand = message as ResponseCommand;
                    if (responseCommand != null)
                    {
                        var textResponse = responseCommand.Response as TextResponse;
                        if (textResponse != null)
                            inn = textResponse.FiscalReceiptInfo.Text;
                    }
                }
            }

            if (StringHelper.IsEmpty(inn))
                return;

            var product = this.CurrentPrintInfo.Receipt.OfType<PositionMessage>().LastOrDefault();
            if (product == null)
                return;

            product.FiscalData = inn;
            this.CurrentPrintInfo.Receipt.ReportHandler.UpdateFiscalData(inn);
        }

        #endregion

        private MessageType DetectMessageType(ShtrihPrintMessage message)
        {
            if (message is OpenInfoPanel)
                return MessageType.OpenInfoPanel;

            if (message is CloseInfoPanel)
                return MessageType.CloseInfoPanel;

            if (message is StringMessage)
            {
                var content = ((StringMessage)message).Content.Trim();
                if (FiscalDataTemplates.ClientDataMatch.IsMatch(content))
                    return MessageType.ClientData;
                if (FiscalDataTemplates.McnListStartMatch.IsMatch(content))
                    return MessageType.McnList;
                if (this.state == State.McnList)
                    return MessageType.McnList;
                if (FiscalDataTemplates.FzMatch.IsMatch(content))
                    return MessageType.FiscalData;
                return MessageType.StringMessage;
            }

            if (message is FiscalDescription)
                return MessageType.ClientData;

            var responseCommand = message as ResponseCommand;
            if (responseCommand != null)
            {
                if (responseCommand.Response is TextResponse)
                    return MessageType.ClientData;
                if (responseCommand.Response is CodeResponse)
                    return MessageType.CodeResponse;
            }

            if (message is PositionMessage)
                return MessageType.Position;

            if (message is PositionModifierMessage)
                return MessageType.Modifier;

            if (message is PrintFiscalEnd)
                return MessageType.PrintFiscalEnd;

            if (message is ResultQuery)
                return MessageType.ResultQuery;

            if (message is RepeatFiscalEnd)
                return MessageType.RepeatFiscalEnd;

            return MessageType.Unknown;
        }

        private void ProcessPosition(PositionMessage position)
        {
            var department = position.Department ?? this.CurrentPrintInfo.Receipt.GetSettings<DepartmentSettings>().First(d => d.Taxes == 1);

            var nomenclature = new ReceiptNomenclature
            {
                OperationType = this.operationType,
                Quantity = position.Quantity,
                Price = position.Price,
                Department = department,
                Taxes = position.Taxes,
                Sum = position.Sum,
                ProductName = this.fiscalData.Length <= maxProductNameLength ? this.fiscalData : this.fiscalData.Substring(0, maxProductNameLength),
            };

            this.CurrentPrintInfo.Receipt.ReportHandler.AddJob(nomenclature);
        }

        private void ProcessModifier(PositionModifierMessage modifier)
        {
            var handler = this.CurrentPrintInfo.Receipt.ReportHandler;
            var job = new ReceiptModifier
            {
                OperationType = this.operationType,
                ModifierType = modifier.ModifierType,
                Taxes = modifier.Taxes,
                Sum = modifier.Sum,
                Text = this.GetModifierText(modifier),
            };
            handler.AddJob(job);
        }

        private string GetModifierText(ModifierMessage modifier)
        {
            var caption = modifier.ModifierType == ModifierTypeEnum.Discount ? "MODIFIER_CAPTION_A" : "MODIFIER_CAPTION_B";
            return TextFormatter.Format<string>(MoneyFormatter.ToMoneyString(modifier.Sum), caption);
        }

        private void ProcessCloseInfoPanel(CloseInfoPanel panel)
        {
            if (panel.Job != null)
                this.CurrentPrintInfo.Receipt.ReportHandler.AddJob(panel.Job);
        }

        #region Get PrintFiscalEnd

        private void ProcessFiscalEnd(PrintFiscalEnd fiscalEnd)
        {
            var handler = this.CurrentPrintInfo.Receipt.ReportHandler;
            var job = new FiscalEndJob
            {
                OperationType = this.operationType,
                Sum = fiscalEnd.Sum,
                Total = fiscalEnd.Total,
                PaymentArray = fiscalEnd.Payments.ToArray(),
                Payments = fiscalEnd.Payments,
                Discount = fiscalEnd.Discount,
                PaymentSums = fiscalEnd.Payments,
                Taxes = fiscalEnd.Taxes,
                Text = fiscalEnd.Text,
            };
            handler.AddJob(job);
        }
        #endregion
        #endregion
    }
}
