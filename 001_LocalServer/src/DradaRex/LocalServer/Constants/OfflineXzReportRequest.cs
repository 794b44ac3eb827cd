using DradaRex.LocalServer.Constants.Enums;

namespace DradaRex.ServiceContracts.Request
{
    /// <summary>
    /// X- или Z-отчёт, сохранённый в автономном режиме. Лежит в локальном сервере, а не в общей библиотеке:
    /// его поле ReportType имеет тип из DradaRex.LocalServer.Constants.Enums.
    /// </summary>
    public class OfflineXzReportRequest : ReportRequest
    {
        public bool AsImage { get; set; }

        public ReportTypeEnum ReportType { get; set; }
    }
}
