// Заменяет облачный фискальный сервер для модуля печати: вход кассира (/api/authorize), сведения о кассе
// (/api/cashbox/state) и пинг (/api/ping). Ответы вычисляются из состояния заглушки (пользователи, токены, кассы).
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts;

namespace DradaRex.CloudStandIn;

public static class PrintModuleRoutes
{
    public record LoginBody(string Login, string Password);

    public record StateBody(string Token, string CashboxUniqueNumber, string Platform, string ProductVersion, string Settings);

    public static void Map(WebApplication app, CloudState state, object sync)
    {
        IResult Json<T>(ApiResult<T> result) => Results.Json(result, CloudApp.Json);

        app.MapGet("/api/ping", () => Results.Text("OK"));

        app.MapPost("/api/authorize", (LoginBody r) =>
        {
            var user = state.Users.FirstOrDefault(x => x.Login == r.Login && x.Password == r.Password);
            return user == null ? Json(new ApiResult<object>(ApiErrorCode.InvalidCredentials, "Неверный логин или пароль"))
                : Json(new ApiResult<object>(new { Token = state.TokenOf(user) }));
        });

        app.MapPost("/api/cashbox/state", (StateBody r) =>
        {
            lock (sync)
            {
                var user = state.UserOf(r.Token);
                if (user == null) return Json(new ApiResult<object>(ApiErrorCode.TokenExpired, "Срок действия токена истёк"));
                var c = state.Cashboxes.FirstOrDefault(x => x.UniqueNumber == r.CashboxUniqueNumber);
                if (c == null) return Json(new ApiResult<object>(ApiErrorCode.CashboxNotFound, "Касса не найдена: " + r.CashboxUniqueNumber));
                if (c.Users != null && !c.Users.Contains(user.Login)) return Json(new ApiResult<object>(ApiErrorCode.InvalidAccess, "Нет доступа к кассе"));
                return Json(new ApiResult<object>(new
                {
                    c.OfflineSupportMode,
                    OfdProtocolVersion = OfdProtocolVersion.V202,
                    CurrentState = new
                    {
                        c.ShiftNumber, ShiftOpened = c.ShiftOpened != null && c.ShiftClosedOn == null, DocumentNumber = c.DocumentCount, c.Cash,
                        WorkMode = c.StartOfflineMode == null ? WorkModeEnum.Online : WorkModeEnum.Offline
                    }
                }));
            }
        });
    }
}
