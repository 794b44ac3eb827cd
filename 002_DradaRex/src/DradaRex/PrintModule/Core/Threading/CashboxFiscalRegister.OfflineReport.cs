using DradaRex.PrintModule.Core.Services.Driver;

internal partial class CashboxFiscalRegister
{
    /// <summary>
    /// Отчёт о смене без связи по регистрам этого ФР (<see cref="DriverService"/>): им клиент облака кассы отвечает
    /// на X- и Z-отчёт, когда облака нет.
    /// </summary>
    public OfflineApiService CreateOfflineApi()
    {
        var registers = DeviceState.CasheboxManager;
        var checks = new CheckService(registers);
        return new OfflineApiService(new DriverService(feobdi.PaymentTypesMap, new ReportView(registers, checks), checks));
    }
}
