using System;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule;
using DradaRex.PrintModule.Core.Model.Requests;
using DradaRex.PrintModule.Core.Model.Responses;
using DradaRex.PrintModule.ServiceContracts;
using DradaRex.ServiceContracts.Response;

/// <summary>Запрос X-отчёта</summary>
internal class CloudXReportRequest : DradaRex.PrintModule.XReportRequest
{
}

/// <summary>Запрос Z-отчёта (закрытие смены)</summary>
internal class CloudZReportRequest : DradaRex.PrintModule.ZReportRequest
{
}

/// <summary>Состояние связи под именами, которыми его зовут отчёты: номер кассы, токен, необнуляемые суммы последнего отчёта облака</summary>
internal partial class ConnectionState
{
    public string ReportCashboxUniqueNumber
    {
        get { return CashboxUniqueNumber; }
    }

    public string CurrentSessionToken
    {
        get { return storage.Session.SessionToken; }
    }

    public decimal LastReportSellTotal { get; set; }

    public decimal LastReportBuyTotal { get; set; }

    public decimal LastReportReturnSellTotal { get; set; }

    public decimal LastReportReturnBuyTotal { get; set; }
}

internal partial class CashboxCloudClient
{
    /// <summary>X-отчёт через клиент облака: без связи — посчитанный по регистрам ФР и поставленный в очередь</summary>
    public CloudApiResult<ReportResponse> nkljgj(CloudXReportRequest request)
    {
        var response = Proxy.XReport(request);
        return new CloudApiResult<ReportResponse> { Data = response.Data, Errors = response.Errors };
    }

    /// <summary>Z-отчёт через клиент облака: облако закрывает смену; без связи — как X-отчёт, в очередь</summary>
    public CloudApiResult<ReportResponse> nkljgj(CloudZReportRequest request)
    {
        var response = Proxy.ZReport(request);
        return new CloudApiResult<ReportResponse> { Data = response.Data, Errors = response.Errors };
    }

    /// <summary>Внесение или выплата; в ответе — наличные в кассе после операции</summary>
    public CloudApiResult<MoneyPlacementResponse> PlaceMoney(string cashboxUniqueNumber, MoneyPlacementTypeEnum type, decimal sum)
    {
        return Send<MoneyPlacementResponse>(ApiRoutes.MoneyOperation, new MoneyPlacementRequest {
            Token = pvcwpe.CurrentSessionToken,
            CashboxUniqueNumber = cashboxUniqueNumber,
            ExternalCheckNumber = Guid.NewGuid().ToString(),
            Sum = sum,
            OperationType = type
        });
    }

    private static CloudApiResult<T> Send<T>(string route, object request) where T : class, new()
    {
        var response = CashboxService.Post<T>(route, JsonConvert.SerializeObject(request), null);
        return new CloudApiResult<T> { Data = response.Data, Errors = response.Errors };
    }
}
