using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;
using DradaRex.PrintModule.DAL.Entities.Registers.Base;

namespace DradaRex.PrintModule.Core.Mappers
{
    internal class RegisterMapper : MapperBase
    {
        private readonly Dictionary<byte, PaymentTypeEnum> _paymentTypes;
        private readonly bool _isFZ54;

        private readonly IUnitOfWork _uow;
        private readonly Dictionary<byte, MoneyRegister> _moneyRegister;
        public readonly MoneyRegisterCollection MoneyRegisters;
        private readonly Dictionary<byte, OperationRegister> _operationRegister;
        public readonly OperationRegisterCollection OperationRegisters;
        public readonly ushort DayClosedFlag;

        public RegisterMapper(IList<UnifiedTaxVATRates> unifiedTaxRates, IList<ProductGroupTaxRate> productGroupTaxRates,
            IList<EachProductTaxRate> eachProductTaxRate,
            Dictionary<byte, PaymentTypeEnum> paymentTypes, bool isFZ54,
            IUnitOfWork uow)
        {
            _paymentTypes = paymentTypes;
            _isFZ54 = isFZ54;

            _uow = uow;
            MoneyRegisters = new MoneyRegisterCollection(unifiedTaxRates, productGroupTaxRates, eachProductTaxRate);
            OperationRegisters = new OperationRegisterCollection(unifiedTaxRates);
            DayClosedFlag = (ushort)(isFZ54 ? 10000 : 65534);

            _moneyRegister = _uow.GetAll<MoneyRegister>().ToList().ToDictionary(x => x.Number,
                x => x);
            _operationRegister = _uow.GetAll<OperationRegister>().ToList().ToDictionary(x => x.Number,
                x => x);
            foreach (var item in _operationRegister)
            {
                if (item.Value.Value >= DayClosedFlag)
                    SetValue(item.Value, item.Value.Value);
            }
        }

        #region Registers

        public MoneyRegister GetMoneyRegister(byte number)
        {
            return _moneyRegister[number];
        }

        public MoneyRegister GetMoneyRegister(Account account)
        {
            return GetMoneyRegister(account.Number);
        }

        public IEnumerable<MoneyRegister> GetMoneyRegisters<T>(Func<T, bool> predicate) where T : Account
        {
            return
                MoneyRegisters.OfType<T>()
                    .Where(predicate)
                    .Select(GetMoneyRegister);
        }

        public OperationRegister GetOperationRegister(byte number)
        {
            return _operationRegister[number];
        }

        public OperationRegister GetOperationRegister(Account account)
        {
            return GetOperationRegister(account.Number);
        }

        public IEnumerable<OperationRegister> GetOperationRegisters<T>(Func<T, bool> predicate) where T : Account
        {
            return
                OperationRegisters.OfType<T>()
                    .Where(predicate)
                    .Select(GetOperationRegister);
        }

        public OperationRegister GetSingleOperationRegister<T>(Func<T, bool> predicate) where T : Account
        {
            return 
                OperationRegisters.OfType<T>()
                    .Where(predicate)
                    .Select(GetOperationRegister)
                    .Single();
        }

        #endregion

        private TurnoverSide GetTurnoverRegisterSide(OperationTypeEnum operationType,
            TurnoverRegisterBase registers)
        {
            switch (operationType)
            {
                case OperationTypeEnum.Sell:
                    return ((TurnoverRegister)registers).Sell;
                case OperationTypeEnum.Buy:
                    return ((TurnoverRegister)registers).Buy;
                case OperationTypeEnum.ReturnBuy:
                    return ((TurnoverRegister)registers).ReturnBuy;
                case OperationTypeEnum.ReturnSell:
                    return ((TurnoverRegister)registers).ReturnSell;
                default:
                    throw new ArgumentOutOfRangeException("operationType", operationType, null);
            }
        }

        private void EnsureRegistersExist()
        {
            if (_moneyRegister.Any() == true)
                return;

            for (int i = 0; i <= byte.MaxValue; i++)
            {
                var number = (byte)i;
                if (_moneyRegister.ContainsKey(number) == false)
                {
                    _moneyRegister.Add(number, new MoneyRegister { Number = number });
                    _uow.Save(_moneyRegister[number]);
                }

                if (_operationRegister.ContainsKey(number) == false)
                {
                    _operationRegister.Add(number, new OperationRegister { Number = number });
                    _uow.Save(_operationRegister[number]);
                }
            }
            OpenCheck();
        }

        public void Reset(AccountGroup group)
        {
            foreach (var item in MoneyRegisters.Where(x => x.Group == group))
            {
                SetValue(GetMoneyRegister(item.Number), decimal.Zero);
            }

            foreach (var item in OperationRegisters.Where(x => x.Group == group))
            {
                SetValue(GetOperationRegister(item.Number), 0);
            }
        }

        public void OpenCheck()
        {
            Register(GetOperationRegister(OperationRegisters.GetRegister(CounterType.CheckCount, AccountGroup.Common)), 1);
        }

        public ushort GetCheckCounterValue()
        {
            return GetOperationRegister(OperationRegisters.GetRegister(CounterType.CheckCount, AccountGroup.Common)).Value;
        }

        public void Register(QuantityPairedDecreaseModifier modifier)
        {
            int multiplier = (modifier.IsDecrease ? -1 : 1);

            Register(GetMoneyRegister(MoneyRegisters.GetRegister(AccountGroup.Modifier,
                modifier.AmountType, modifier.Accounts)),
                multiplier*modifier.ResultPrice);
            foreach (var tax in modifier.Taxes.Where(v => v.Rate != null))
            {
                Register(GetMoneyRegister(MoneyRegisters.GetRegister(AccountGroup.Modifier, tax.Rate, modifier.Accounts)),
                    multiplier * tax.Value);
                Register(GetMoneyRegister(MoneyRegisters.GetTurnoverRegister(AccountGroup.Modifier, tax.Rate, modifier.Accounts)),
                    multiplier * tax.EndResult);
            }

            Register(GetOperationRegister(OperationRegisters.GetRegister(AccountGroup.Modifier,
                modifier.AmountType, modifier.Accounts)), 1);
        }

        public void Register(ModifierCommand modifier)
        {
            int multiplier = (modifier.IsDecrease ? -1 : 1);
            Register(GetMoneyRegister(MoneyRegisters.GetRegister(AccountGroup.Modifier,
                modifier.ModifierType, modifier.Accounts)),
                multiplier * modifier.ResultPrice);
            Register(GetOperationRegister(OperationRegisters.GetRegister(AccountGroup.Modifier,
                modifier.ModifierType, modifier.Accounts)), 1);

            foreach (var tax in modifier.Taxes.Where(v => v.Rate != null))
            {
                Register(GetMoneyRegister(MoneyRegisters.GetRegister(AccountGroup.Modifier, tax.Rate, modifier.Accounts)),
                    multiplier * ((modifier.ModifierType == ModifierTypeEnum.Decrease) ? -tax.Value : tax.Value));
                Register(GetMoneyRegister(MoneyRegisters.GetTurnoverRegister(AccountGroup.Modifier, tax.Rate, modifier.Accounts)),
                    multiplier * ((modifier.ModifierType == ModifierTypeEnum.Decrease) ? -tax.EndResult : tax.EndResult));
            }
        }

        public void Register(MoneyMovementCommand command)
        {
            Register(GetMoneyRegister(MoneyRegisters.GetRegister(AccountGroup.CashBox, command.Accounts)),
                command.Sum);
            Register(GetOperationRegister(OperationRegisters.GetRegister(AccountGroup.CashBox,
                command.Accounts)), 1);
            Register(GetOperationRegister(OperationRegisters.GetRegister(CounterType.OperationCount,
                AccountGroup.CashBox)), 1);
            Register(GetOperationRegister(OperationRegisters.GetRegister(CounterType.OperationCount,
                AccountGroup.Common)), 1);
        }

        public void Register(MoneyPlacementCommand command)
        {
            int multiplier = (command.MoneyPlacementType == MoneyPlacementTypeEnum.Deposit ? 1 : -1);
            Register(GetMoneyRegister(MoneyRegisters.GetRegister(CounterType.CashInHand, AccountGroup.Common)),
                command.Sum * multiplier);
            Register(GetMoneyRegister(MoneyRegisters.GetRegister(AccountGroup.CashBox, command.MoneyPlacementType)),
                command.Sum);
            Register(GetOperationRegister(OperationRegisters.GetRegister(AccountGroup.CashBox,
                command.MoneyPlacementType)), 1);
            Register(GetOperationRegister(OperationRegisters.GetRegister(AccountGroup.Common,
                command.MoneyPlacementType)), 1);
        }

        public void Register(OperationTypeEnum type, ushort value)
        {
            SetValue(GetOperationRegister(OperationRegisters.GetTurnoverRegister(type)), value);
        }

        public void Register(MoneyPlacementTypeEnum type, ushort value)
        {
            SetValue(GetOperationRegister(OperationRegisters.GetRegister(AccountGroup.Common, type)), value);
        }

        public void Register(decimal sellResult, decimal buyResult, decimal returnSellResult,
            decimal returnBuyResult)
        {
            SetValue(GetMoneyRegister(MoneyRegisters.GetTurnoverRegister(AccountGroup.Turnover,
                    OperationTypeEnum.Sell)), sellResult);
            SetValue(GetMoneyRegister(MoneyRegisters.GetTurnoverRegister(AccountGroup.Turnover,
                    OperationTypeEnum.Buy)), buyResult);
            SetValue(GetMoneyRegister(MoneyRegisters.GetTurnoverRegister(AccountGroup.Turnover,
                    OperationTypeEnum.ReturnSell)), returnSellResult);
            SetValue(GetMoneyRegister(MoneyRegisters.GetTurnoverRegister(AccountGroup.Turnover,
                OperationTypeEnum.ReturnBuy)), returnBuyResult);
        }

        private void Register()
        {
            foreach (var item in MoneyRegisters.Where(x => x.Group == AccountGroup.Modifier).Where(x => x.Parent != null))
            {
                Register(GetMoneyRegister(item.Parent.Number), GetMoneyRegister(item.Number).Value);
            }

            foreach (var item in OperationRegisters.Where(x => x.Group == AccountGroup.Modifier).Where(x => x.Parent != null))
            {
                Register(GetOperationRegister(item.Parent.Number), GetOperationRegister(item.Number).Value);
            }

        }

        public MoneyRegister SetValue(MoneyRegister register, decimal value)
        {
            if (register.Value != value)
            {
                register.Value = value;
                _uow.Save(register);
            }

            return register;
        }

        public MoneyRegister Register(Func<RegisterMapper, MoneyRegister> selector, decimal value)
        {
            return Register(selector(this), value);
        }

        public MoneyRegister Register(MoneyRegister register, decimal value)
        {
            return SetValue(register, register.Value + value);
        }

        public OperationRegister SetValue(OperationRegister register, ushort value)
        {
            value = (ushort) (value%DayClosedFlag);
            if (register.Value != value)
            {
                register.Value = value;
                _uow.Save(register);
            }

            return register;
        }

        public OperationRegister Register(Func<RegisterMapper, OperationRegister> selector, ushort value)
        {
            return Register(selector(this), value);
        }

        public OperationRegister Register(OperationRegister register, ushort value)
        {
            return SetValue(register, (ushort) (register.Value + value));
        }
    }
}
