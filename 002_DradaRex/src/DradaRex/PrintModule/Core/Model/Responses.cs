using System;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.ServiceContracts.Cashbox.Tickets;

namespace DradaRex.PrintModule.Core.Model.Responses
{
    /// <summary>Ответ на вход: токен</summary>
    internal class AuthorizationResponse : LoginResponse
    {
        public AuthorizationResponse(string token)
        {
            Token = token;
        }
    }

    /// <summary>Ответ на чек, сохранённый без связи</summary>
    internal class PayTicketResponse : TicketResponse
    {
    }

    internal class MoneyPlacementResponse
    {
        public decimal Sum { get; set; }

        public DateTime DateTime { get; set; }
    }

    /// <summary>X- или Z-отчёт, сделанный без связи</summary>
    internal class XReportResultResponse : ReportResponse
    {
    }

    internal class BalanceResponse
    {
    }

    /// <summary>Ответ локальной логики: данные или ошибка</summary>
    internal class CommonResultResponse<T> : ApiResponse<T>
    {
        public CommonResultResponse(T data) : base(data)
        {
        }

        public CommonResultResponse(ApiErrorCode code, string text) : base(code, text)
        {
        }
    }
}
