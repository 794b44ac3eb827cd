using System;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

/// <summary>Запрос X-отчёта</summary>
internal class ietgob : XReportRequest
{
}

/// <summary>Запрос Z-отчёта (закрытие смены)</summary>
internal class ietgoc : ZReportRequest
{
}

/// <summary>Отчёт облака: смена, итоги по типам операций, необнуляемые суммы</summary>
internal class ietgie : ZXReportResponse
{
    public ReportTypeEnum Type { get; set; }
}

internal partial class dyfmou
{
    /// <summary>X-отчёт</summary>
    public ietgcz<ietgie> nkljgj(ietgob request)
    {
        return Post<ietgie>(ApiRoutes.PrintXExtended, request);
    }

    /// <summary>Z-отчёт: облако закрывает смену</summary>
    public ietgcz<ietgie> nkljgj(ietgoc request)
    {
        return Post<ietgie>(ApiRoutes.PrintZExtended, request);
    }

    /// <summary>Внесение или выплата; в ответе — наличные в кассе после операции</summary>
    public ietgcz<MoneyOperationResponse> PlaceMoney(string cashboxUniqueNumber, MoneyPlacementTypeEnum type, decimal sum)
    {
        return Post<MoneyOperationResponse>(ApiRoutes.MoneyOperation, new MoneyOperationRequest {
            Token = pvcwpe.Credentials.Token,
            CashboxUniqueNumber = cashboxUniqueNumber,
            ExternalCheckNumber = Guid.NewGuid().ToString(),
            Sum = sum,
            OperationType = type
        });
    }
}
