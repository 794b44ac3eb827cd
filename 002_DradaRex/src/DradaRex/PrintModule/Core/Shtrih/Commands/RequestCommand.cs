using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Состояния документа, в которых команда выполняется.
    /// </summary>
    internal class MessageTypeCollection : List<MessageType>
    {
        public MessageTypeCollection Include(MessageType messageType)
        {
            Add(messageType);
            return this;
        }
    }

    /// <summary>
    /// Чековая команда ФР: пароль оператора, параметры, проверка состояния документа (<see cref="TargetMessageTypes"/>),
    /// передача данных в чек, перевод документа в новое состояние (<see cref="TargetMessageType"/>) и ответ.
    /// </summary>
    internal abstract class ShtrihCommandBase<TMessage> : ShtrihCommand where TMessage : CommandMessage
    {
        protected ShtrihCommandBase(IShtrihInProc parent, CommandMessage data)
            : base((ShtrihDevice)parent, (ShtrihCommandStruct)data)
        {
            Client = parent;
            TargetMessageTypes = new MessageTypeCollection();
        }

        /// <summary>ФР</summary>
        protected IShtrihInProc Client { get; private set; }

        /// <summary>Состояния документа, в которых команда выполняется</summary>
        protected MessageTypeCollection TargetMessageTypes { get; private set; }

        /// <summary>Состояние документа после команды; null — прежнее</summary>
        protected MessageType? TargetMessageType { get; set; }

        public override ShtrihCommandStruct Execute()
        {
            Device.BeginRequest(Request);
            CommandMessage answer;
            try
            {
                ParseParameters();
                CheckSessionState();
                if (!IsTargetState())
                    return new ShtrihCommandStruct(Request.CommandCode, new CommandMessage(GetState(), Client.ByteConstants.ValueCodeByte.InvalidMode).Data);
                PrepareDeviceState();
                HandleIncomingParameters();
                TransferData();
                if (TargetMessageType.HasValue)
                    Client.DeviceState.MessageType = TargetMessageType.Value;
                answer = DefaultMessage();
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            return new ShtrihCommandStruct(Request.CommandCode, answer.Data);
        }

        /// <summary>Состояние документа ФР</summary>
        protected MessageType GetState()
        {
            return Client.DeviceState.MessageType;
        }

        private bool IsTargetState()
        {
            var state = Client.DeviceState;
            return TargetMessageTypes.Contains(MessageType.Shtrih)
                   || TargetMessageTypes.Contains(state.MessageType)
                   || TargetMessageTypes.Contains(MessageType.OpenedNotEmpty) && state.NotEmptyReceiptIsPrinted && state.Receipt.ItemCount > 0;
        }

        /// <summary>Отвечает кодом ошибки: команда не выполняется</summary>
        protected void Message(ResultCode resultCode, string text = null)
        {
            if (text != null)
                AppLog.WriteWarning("Команда 0x{0:X2}: {1}", Request.CommandCode, text);
            throw new ShtrihCommandException(resultCode);
        }

        /// <summary>Читает пароль оператора, затем параметры команды</summary>
        protected virtual void ParseParameters()
        {
            var operatorNumber = Device.FindOperator(Device.GetInt32());
            if (operatorNumber == null)
                Message(ResultCode.InvalidPassword);
            ((StrihOperatorMessage)Request).OperatorNumber = operatorNumber.Value;
        }

        /// <summary>Проверяет смену: открытая дольше 24 часов не принимает документов</summary>
        protected virtual void CheckSessionState()
        {
            if (Client.IsSessionNeedFiscalization)
                Message(Client.ByteConstants.ValueCodeByte.MustPerformX);
        }

        /// <summary>Готовит состояние чека к команде</summary>
        protected virtual void PrepareDeviceState()
        {
        }

        /// <summary>Проверяет прочитанные параметры</summary>
        protected virtual void HandleIncomingParameters()
        {
        }

        /// <summary>Передаёт данные команды в чек</summary>
        protected virtual void TransferData()
        {
        }

        /// <summary>Ответ на выполненную команду</summary>
        protected virtual CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client, ResultCode.Ok);
        }
    }

    /// <summary>
    /// Чековая команда регистрации: позиция (количество, цена, отдел, налоги, текст) передаётся в чек
    /// (<see cref="DeviceState.ReopenCheck{T}"/>).
    /// </summary>
    internal abstract class RequestCommand : ShtrihCommandBase<StrihOperatorMessage>
    {
        protected RequestCommand(IShtrihInProc parent, CommandMessage data)
            : base(parent, data)
        {
        }

        /// <summary>Сумма операции в чеке</summary>
        public virtual decimal Amount { get; protected set; }

        /// <summary>Тип операции чека</summary>
        public virtual OperationTypeEnum OperationType { get; protected set; }

        /// <summary>Количество</summary>
        public decimal Quantity { get; private set; }

        /// <summary>Цена</summary>
        public decimal Price { get; private set; }

        /// <summary>Стоимость позиции: цена × количество, округлённая до копеек</summary>
        public decimal Sum { get; private set; }

        /// <summary>Номер отдела</summary>
        public byte Department { get; private set; }

        /// <summary>Номера налоговых групп (0 — нет)</summary>
        public byte[] TaxGroups { get; protected set; }

        /// <summary>Текст позиции</summary>
        public string ItemText { get; private set; }

        /// <summary>Читает позицию: количество (5 байт, ×1000), цена (5), отдел, 4 налога, текст</summary>
        protected void ParseItem()
        {
            Quantity = Client.GetMoney(5) / 1000m;
            Price = Client.GetMoney(5) / Client.ClientInfo.ShtrihPrinter.ShtrihV.SumDevisor;
            Sum = Math.Round(Quantity * Price, 2, MidpointRounding.AwayFromZero);
            Department = Client.GetByte();
            TaxGroups = Enumerable.Range(0, 4).Select(i => Client.GetByte()).ToArray();
            ItemText = DeviceEncoding.Decode(Client.GetByteArray());
        }

        protected override void TransferData()
        {
            TransferDataToSchtrih();
            Client.DeviceState.ReopenCheck(this);
        }

        /// <summary>Записывает в журнал, что передаётся в чек</summary>
        protected void TransferDataToSchtrih()
        {
            AppLog.WriteDebug("Команда 0x{0:X2}: {1} {2} × {3} = {4}", Request.CommandCode, OperationType, Quantity, Price, Amount);
        }

        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client, ResultCode.Ok, new[] { ((StrihOperatorMessage)Request).OperatorNumber });
        }
    }
}
