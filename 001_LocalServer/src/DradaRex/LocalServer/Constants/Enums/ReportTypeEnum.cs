namespace DradaRex.LocalServer.Constants.Enums
{
    /// <summary>
    /// Вид отчёта, запрошенного в автономном режиме
    /// </summary>
    public enum ReportTypeEnum
    {
        Text = 0
    }
}
