using System;
using System.Collections.Generic;

namespace DradaRex.ServiceContracts.DTO
{
    // ответ облака фискализации — ApiResponse<T> (глобальное имя, ServiceContracts/ApiResponse.cs)
}

namespace DradaRex.ServiceContracts.DTO.Fiscalization.Authenticate.Request
{
    /// <summary>Вход для обновления токена</summary>
    internal class AuthenticateRequest
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }
}

namespace DradaRex.ServiceContracts.DTO.Fiscalization.Authenticate.Response
{
    /// <summary>Новый токен (JWT с exp и iat)</summary>
    internal class AuthenticateResponse
    {
        public string Token { get; set; }
    }
}

namespace DradaRex.ServiceContracts.DTO.Fiscalization.CloseSession.Request
{
    /// <summary>Уведомление облака: смену кассы скоро нужно закрыть</summary>
    internal class NotifyCashboxClosingSessionRequest
    {
        public string CashboxUniqueNumber { get; set; }

        public DateTimeOffset LastCommandDateTime { get; set; }

        public DateTimeOffset SystemDateTime { get; set; }
    }
}

namespace DradaRex.ServiceContracts.DTO.Fiscalization.GetFiscalSettings.Response
{
    /// <summary>Фискальные настройки кассы: разделы (секции) с НДС</summary>
    internal class FiscalSettings
    {
        public List<FiscalSection> Sections { get; set; } = new List<FiscalSection>();
    }

    internal class FiscalSection
    {
        public string Code { get; set; }

        public bool IsVAT { get; set; }

        public byte? Percent { get; set; }
    }
}
