using System;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Response;
using DradaRex.PrintModule.Core.Model.Requests;
using DradaRex.ServiceContracts.DTO.Fiscalization.GetFiscalSettings.Response;

namespace DradaRex.ServiceContracts.Cashbox
{
    /// <summary>Запрос модуля печати к облаку (тело — JSON, даты "yyyy-MM-dd HH:mm:ss")</summary>
    internal abstract class ApiRequest
    {
    }

    /// <summary>Вход кассира</summary>
    internal class LoginRequest : AuthorizationRequest
    {
    }

    /// <summary>Ответ на вход: токен сессии</summary>
    internal class LoginResponse
    {
        public string Token { get; set; }
    }

    /// <summary>Сведения облака о кассе (настройки кассы уходят в облако)</summary>
    internal class GetInformationRequest : ApiRequest
    {
        public string Token { get; set; }

        public string CashboxUniqueNumber { get; set; }

        public string Platform { get; set; }

        public string ProductVersion { get; set; }

        public string Settings { get; set; }
    }

    /// <summary>Сведения облака о кассе: поддержка автономного режима, версия протокола ОФД, состояние кассы</summary>
    internal class GetInformationResponse : CloudCashboxInformation
    {
        /// <summary>Фискальные настройки кассы (разделы)</summary>
        public FiscalSettings FiscalSettings { get; set; }
    }

    /// <summary>Ответ на X- или Z-отчёт: смена, итоги по типам операций, необнуляемые суммы (облака или посчитанные без связи)</summary>
    internal class ReportResponse : ZXReportResponse
    {
        public ReportTypeEnum Type { get; set; }
    }
}
