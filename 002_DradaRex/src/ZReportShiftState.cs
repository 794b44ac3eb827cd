/// <summary>
/// Смена ФР, как её видит Z-отчёт: открыта ли она (тогда база кассы сохраняется перед закрытием смены).
/// </summary>
internal class ZReportShiftState
{
    private readonly CashboxFiscalRegister kkt;

    public ZReportShiftState(CashboxFiscalRegister kkt)
    {
        this.kkt = kkt;
    }

    /// <summary>Смена ФР открыта</summary>
    public bool IsRegisterShiftOpen()
    {
        return kkt.DeviceState.CasheboxManager.StatePOS.IsSessionOpened;
    }
}
