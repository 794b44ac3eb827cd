using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Contracts;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Services.Driver
{
    /// <summary>
    /// Регистры эмулируемого ФР для отчёта о смене без связи (<see cref="DriverService"/>): настройки отчёта
    /// (<see cref="ReportSettings"/>) и значения регистров, которые они называют.
    /// </summary>
    internal class CheckService
    {
        private readonly CasheboxManager _registers;

        public CheckService(CasheboxManager registers)
        {
            _registers = registers;
            Settings = new ReportSettings();
        }

        public ReportSettings Settings { get; private set; }

        public ReportSettings SettingsList
        {
            get { return Settings; }
        }

        /// <summary>Денежный регистр суммы</summary>
        public Register<decimal> GetAmount(ReportFieldKey key)
        {
            return _registers.GetCashRegValue(key.Register);
        }

        /// <summary>Операционный регистр числа</summary>
        public Register<ushort> GetCount(ReportFieldKey key)
        {
            return _registers.GetOperReg(key.Register);
        }

        /// <summary>Регистр поля настройки, каким бы он ни был</summary>
        public Register<decimal> GetRegister(ReportSetting setting)
        {
            return setting.FieldKey == ReportFiledEnum.Amount
                ? GetAmount(setting.FieldKey)
                : new Register<decimal>(setting.FieldKey.Register, GetCount(setting.FieldKey).Value);
        }
    }

    /// <summary>
    /// Смена эмулируемого ФР для отчёта без связи: номер, начало и необнуляемые суммы на её начало
    /// (текущие необнуляемые суммы ФР без итогов смены по его регистрам).
    /// </summary>
    internal class ReportView
    {
        private readonly CasheboxManager _registers;
        private readonly CheckService _checks;

        public ReportView(CasheboxManager registers, CheckService checks)
        {
            _registers = registers;
            _checks = checks;
        }

        public int ShiftNumber
        {
            get { return _registers.StatePOS.Metrics.ShiftNumber; }
        }

        public DateTime? StartOnNullable
        {
            get { return _registers.StatePOS.SessionOpened; }
        }

        public decimal StartSell
        {
            get { return _registers.Sums.Sell - ShiftTotal(OperationTypeEnum.Sell); }
        }

        public decimal StartBuy
        {
            get { return _registers.Sums.Buy - ShiftTotal(OperationTypeEnum.Buy); }
        }

        public decimal StartReturnSell
        {
            get { return _registers.Sums.ReturnSell - ShiftTotal(OperationTypeEnum.ReturnSell); }
        }

        public decimal StartReturnBuy
        {
            get { return _registers.Sums.ReturnBuy - ShiftTotal(OperationTypeEnum.ReturnBuy); }
        }

        /// <summary>Итог чеков типа операции за смену: отделы, без скидок, с надбавками</summary>
        private decimal ShiftTotal(OperationTypeEnum operation)
        {
            var amounts = _checks.SettingsList.Where(x => x.OperationType == operation && x.FieldKey == ReportFiledEnum.Amount);
            return amounts.OfType<SectionReport>().Sum(x => _checks.GetAmount(x.FieldKey).Value)
                + amounts.OfType<ModifierReport>().Sum(x => (x.ModifierType == ModifierTypeEnum.Discount ? -1 : 1) * _checks.GetAmount(x.FieldKey).Value);
        }
    }
}
