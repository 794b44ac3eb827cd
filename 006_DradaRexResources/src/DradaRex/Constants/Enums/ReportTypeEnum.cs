namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Тип отчёта смены
    /// </summary>
    public enum ReportTypeEnum
    {
        X = 0,
        Z = 1,

        XReport = X,
        ZReport = Z
    }
}
