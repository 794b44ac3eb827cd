using System;
using System.Linq;
using DradaRex.PrintModule.Core.Contracts;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.DAL.Entities.Registers;

/// <summary>
/// Регистры ФР, как их видят операции кассы с облаком (X- и Z-отчёт): операционные регистры (RegisterNumbers — их номера),
/// необнуляемые суммы и регистры смены. Хранятся в регистрах эмулятора (<see cref="CasheboxManager"/>).
/// </summary>
internal class CloudOperationRegisters
{
    private readonly CasheboxManager manager;

    public CloudOperationRegisters(CasheboxManager manager)
    {
        this.manager = manager;
        RegisterNumbers = new OperationRegisterNumbers();
    }

    /// <summary>Номера операционных регистров</summary>
    public OperationRegisterNumbers RegisterNumbers { get; private set; }

    /// <summary>Операционный регистр по номеру</summary>
    public T bqr<T>(byte number) where T : OperationRegister, new()
    {
        return new T { Number = number, Value = manager.GetOperReg(number).Value };
    }

    /// <summary>Прибавляет value к операционному регистру</summary>
    public T wkdqeh<T>(Func<CloudOperationRegisters, T> register, ushort value) where T : OperationRegister
    {
        var item = register(this);
        item.Value += value;
        manager.OperRegisters[item.Number] = item.Value;
        return item;
    }

    /// <summary>Необнуляемые суммы по типам операций</summary>
    public void wkdqeh(double sell, double buy, double returnSell, double returnBuy)
    {
        manager.Sums.Sell = (decimal)sell;
        manager.Sums.Buy = (decimal)buy;
        manager.Sums.ReturnSell = (decimal)returnSell;
        manager.Sums.ReturnBuy = (decimal)returnBuy;
    }

    /// <summary>Обнуляет регистры вида kind (регистры смены: внесения и выплаты, итоги отделов, скидок, надбавок, оплат, число чеков)</summary>
    public void wkdqeh(DocumentRegisterKind kind)
    {
        if (kind != DocumentRegisterKind.xplprm)
            return;
        manager.CashRegisters.Remove(CasheboxManager.ShiftDepositsRegister);
        manager.CashRegisters.Remove(CasheboxManager.ShiftWithdrawalsRegister);
        // регистры отчёта о смене, кроме счётчиков
        var settings = new ReportSettings();
        var counters = settings.Where(x => x.FieldKey == ReportFiledEnum.Counter).Select(x => x.FieldKey.Register).ToList();
        foreach (var setting in settings.Where(x => !counters.Contains(x.FieldKey.Register)))
        {
            if (setting.FieldKey == ReportFiledEnum.Amount)
                manager.CashRegisters.Remove(setting.FieldKey.Register);
            else
                manager.OperRegisters.Remove(setting.FieldKey.Register);
        }
    }

    /// <summary>
    /// Шаг чека в регистрах: сумма шага с позицией — в денежный регистр её типа операции (отдел 1),
    /// закрытый чек — в счётчик чеков своего типа.
    /// </summary>
    public void wkdqeh(CheckStep step)
    {
        var type = (int)step.OperationType;
        if (step is CheckPositionStep)
        {
            decimal sum;
            var number = (byte)(type * 16);
            manager.CashRegisters.TryGetValue(number, out sum);
            manager.CashRegisters[number] = sum + ((CheckSumStep)step).Sum;
        }
        else if (step is CheckCloseStep)
        {
            ushort count;
            var number = (byte)(ShtrihDevice.CheckCountRegister + type);
            manager.OperRegisters.TryGetValue(number, out count);
            manager.OperRegisters[number] = (ushort)(count + 1);
        }
    }

    /// <summary>Номера операционных регистров по разделу документа и виду регистра</summary>
    internal class OperationRegisterNumbers
    {
        /// <summary>Счётчик X-отчётов</summary>
        public const byte XReportCount = 152;

        public byte epkrkx(DocumentSection section, DocumentRegisterKind kind)
        {
            if (section == DocumentSection.aroyge && kind == DocumentRegisterKind.xplpro)
                return XReportCount;
            throw new ArgumentOutOfRangeException(nameof(section));
        }
    }
}
