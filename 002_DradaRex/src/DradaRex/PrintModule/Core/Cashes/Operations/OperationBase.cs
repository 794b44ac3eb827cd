namespace DradaRex.PrintModule.Core.Cashes.Operations
{
    using System.Collections.Generic;
    using DradaRex.PrintModule.Core.Shtrih;
    using DradaRex.PrintModule.Core.Shtrih.Commands;
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Кадр операции ККМ: запрос (звено цепочки запроса) или ответ с адресом ФР.
    /// </summary>
    internal class CommandFrame : StrihOperatorMessage
    {
        protected CommandFrame(ushort command, byte[] data)
            : base(command, data)
        {
        }

        /// <summary>Ответ ФР: код ошибки и данные</summary>
        public CommandFrame(byte address, byte[] data)
            : base(0, data)
        {
            Address = address;
        }

        public byte Address { get; private set; }
    }

    /// <summary>
    /// Оператор, выполняющий операцию.
    /// </summary>
    internal class OperatorInfo
    {
        public OperatorInfo(byte number)
        {
            Number = number;
        }

        public byte Number { get; private set; }
    }

    /// <summary>
    /// Операция ККМ над открытым чеком: пароль оператора, проверка типа чека (<see cref="SupportedOperations"/>),
    /// чтение параметров, проверка, выполнение и ответ.
    /// </summary>
    internal abstract class OperationBase : ShtrihCommand
    {
        protected OperationBase(ShtrihDevice device, CommandFrame command)
            : base(device, (ShtrihCommandStruct)command)
        {
            SupportedOperations = new List<OperationCode>();
        }

        /// <summary>ФР</summary>
        protected ShtrihDevice FR
        {
            get { return Device; }
        }

        /// <summary>Типы чека, в которых операция выполняется</summary>
        protected List<OperationCode> SupportedOperations { get; private set; }

        /// <summary>Оператор</summary>
        protected OperatorInfo Operator { get; private set; }

        /// <summary>Операция, которой закрывается документ</summary>
        protected OperationCode CloseOperation { get; set; }

        public override ShtrihCommandStruct Execute()
        {
            FR.BeginRequest(Request);
            try
            {
                var operatorNumber = FR.FindOperator(FR.GetInt32());
                if (operatorNumber == null)
                    Fail(ResultCode.InvalidPassword);
                Operator = new OperatorInfo(operatorNumber.Value);
                if (!FR.DeviceState.NotEmptyReceiptIsPrinted || !SupportedOperations.Contains(FR.Tags.Operation))
                    Fail(ResultCode.InvalidMode);
                ProcessOperationCore();
                Validate();
                ApplyOperation();
                var response = BuildResponse();
                OnResponse(response);
                return new ShtrihCommandStruct(Request.CommandCode, response.Data);
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
        }

        /// <summary>Читает параметры операции</summary>
        protected virtual void ProcessOperationCore()
        {
        }

        /// <summary>Проверяет операцию</summary>
        protected virtual void Validate()
        {
        }

        /// <summary>Выполняет операцию</summary>
        protected abstract void ApplyOperation();

        /// <summary>Ответ</summary>
        protected abstract CommandFrame BuildResponse();

        /// <summary>Вызывается после построения ответа</summary>
        protected virtual void OnResponse(CommandFrame response)
        {
        }

        /// <summary>Операция не выполняется: ответ с кодом ошибки</summary>
        protected void Fail(ResultCode resultCode)
        {
            throw new ShtrihCommandException(resultCode);
        }
    }

    /// <summary>
    /// Коды ответа чековых операций ККМ.
    /// </summary>
    internal static class Responses
    {
        public static readonly ResultCode Success = ResultCode.Ok;
        public static readonly ResultCode ZeroAmount = ResultCode.InvalidParameterValue;
        public static readonly ResultCode NegativeAmount = ResultCode.NegativeAmount;
        public static readonly ResultCode NotEnoughMoney = ResultCode.NotEnoughMoney;
        public static readonly ResultCode NonCashExceedsAmount = ResultCode.NonCashExceedsAmount;
        public static readonly ResultCode InvalidTax = ResultCode.InvalidParameterValue;
    }

    /// <summary>
    /// Сумма оплаты одного типа.
    /// </summary>
    internal class PaymentValue
    {
        public Shtrih.Tags.PaymentTypes Type { get; set; }

        public decimal Value { get; set; }
    }

    /// <summary>
    /// Операция со скидкой/наценкой на итог.
    /// </summary>
    internal interface IOperationWithModifier
    {
        DradaRex.Constants.Enums.ModifierTypeEnum? ModifierType { get; }
    }
}
