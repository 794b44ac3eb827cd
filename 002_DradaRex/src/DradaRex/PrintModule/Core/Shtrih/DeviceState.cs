using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Состояние эмулируемого ФР.
    /// </summary>
    internal partial class DeviceState
    {
        public DeviceState()
        {
            CasheboxManager = new CasheboxManager { DeviceState = this };
            LastAnswer = AnswerCode.Ok;
            // Операторы 1–28 (кассиры), 29 (администратор), 30 (системный администратор); пароль по умолчанию — номер оператора
            OperatorPasswords = Enumerable.Range(1, 30).ToDictionary(number => (byte)number, number => number);
        }

        /// <summary>Касса, на которую ФР передаёт операции</summary>
        public CasheboxManager CasheboxManager { get; private set; }

        /// <summary>Пароли операторов по их номерам</summary>
        public Dictionary<byte, int> OperatorPasswords { get; private set; }

        /// <summary>Состояние, в котором ФР остался после последней команды</summary>
        public AnswerCode LastAnswer { get; set; }

        /// <summary>ФР занят POS-программой</summary>
        public bool IsAcquired { get; private set; }

        /// <summary>Занимает ФР для POS-программы</summary>
        public void AcquireDevice()
        {
            IsAcquired = true;
        }
    }

    /// <summary>
    /// Касса, на которую ФР передаёт операции, с её регистрами.
    /// </summary>
    internal partial class CasheboxManager
    {
        public CasheboxManager()
        {
            StatePOS = new StatePOS();
            CashRegisters = new Dictionary<byte, decimal>();
            OperRegisters = new Dictionary<byte, ushort>();
            Sums = new SumRegister();
        }

        /// <summary>Состояние кассы</summary>
        public StatePOS StatePOS { get; private set; }

        /// <summary>Денежные регистры по номерам</summary>
        public Dictionary<byte, decimal> CashRegisters { get; private set; }

        /// <summary>Операционные регистры по номерам</summary>
        public Dictionary<byte, ushort> OperRegisters { get; private set; }

        /// <summary>Суммы продаж, покупок и возвратов</summary>
        public SumRegister Sums { get; private set; }

        /// <summary>Денежный регистр</summary>
        public Register<decimal> GetCashRegValue(byte number)
        {
            decimal value;
            CashRegisters.TryGetValue(number, out value);
            return new Register<decimal>(number, value);
        }

        /// <summary>Операционный регистр</summary>
        public Register<ushort> GetOperReg(byte number)
        {
            ushort value;
            OperRegisters.TryGetValue(number, out value);
            return new Register<ushort>(number, value);
        }

        /// <summary>Суммы продаж, покупок и возвратов</summary>
        public SumRegister GetRegValue()
        {
            return Sums;
        }
    }

    /// <summary>
    /// Регистр ФР.
    /// </summary>
    internal class Register<T>
    {
        public Register(byte number, T value)
        {
            Number = number;
            Value = value;
        }

        public byte Number { get; private set; }

        public T Value { get; private set; }
    }

    /// <summary>
    /// Суммы продаж, покупок и возвратов.
    /// </summary>
    internal class SumRegister
    {
        public decimal Sell { get; set; }

        public decimal Buy { get; set; }

        public decimal ReturnSell { get; set; }

        public decimal ReturnBuy { get; set; }
    }

    /// <summary>
    /// Состояние кассы: дата и время ФР, множитель денежных сумм.
    /// </summary>
    internal partial class StatePOS
    {
        private TimeSpan _clockOffset = TimeSpan.Zero;

        public StatePOS()
        {
            RegisterMultiplier = 100;
        }

        /// <summary>Во сколько раз сумма в регистре ФР больше суммы в рублях</summary>
        public decimal RegisterMultiplier { get; set; }

        /// <summary>Дата и время ФР</summary>
        public DateTime CurrentDateTime
        {
            get { return DateTime.Now + _clockOffset; }
        }

        /// <summary>Устанавливает дату и время ФР</summary>
        public void SetCurrentDateTime(DateTime value)
        {
            _clockOffset = value - DateTime.Now;
        }
    }
}
