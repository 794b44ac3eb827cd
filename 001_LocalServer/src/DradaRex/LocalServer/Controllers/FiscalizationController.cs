/*
 * Receives requests from the cash-register software and passes each one to the mediator. The
 * interaction description for the request and response types comes from dependency injection, and
 * the mediator's ApiResult is returned wrapped in Ok. Actions differ only in route, request type
 * and description type. The mediator alone decides whether a request is answered by the cloud or
 * handled offline. Because Ok is always used, an error ApiResult still reaches the client with
 * HTTP 200, and callers must check the result itself.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using DradaRex.LocalServer.Abstractions;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;
using DradaRex.Utils;

namespace DradaRex.LocalServer.Controllers
{
    /// <summary>
    /// Запросы кассового ПО. Пути совпадают с путями облачного API: прочие POST уходят в облако по тому же пути.
    /// </summary>
    [ApiController]
    public class FiscalizationController : ControllerBase
    {
        /// <summary>
        /// This is the only dependency the controller holds. Every action delegates to it.
        /// </summary>
        private readonly IMediator _mediator;

        public FiscalizationController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>Вход пользователя: токен</summary>
        [HttpPost(MasterData.RootUrl + "api/user/auth")]
        public async Task<ActionResult<ApiResult>> Auth([FromBody] AuthCredentialsRequest request,
            [FromServices] IServerInteractionDescription<AuthCredentialsRequest, ApiResult<TokenWithEmployeeInfoResponse>> description)
        {
            // The description is resolved per action through [FromServices]. If no
            // IServerInteractionDescription for these exact type arguments is registered, the
            // action cannot bind its parameter.
            return Ok(await _mediator.GetResponse(description, request));
        }

        /// <summary>Продажа, покупка, возвраты</summary>
        [HttpPost(Api.POST_CHECK_OPERATION_URL)]
        public async Task<ActionResult<ApiResult>> Check([FromBody] CheckOperationRequest request,
            [FromServices] IServerInteractionDescription<CheckOperationRequest, ApiResult<CheckOperationResponse>> description)
        {
            // The route comes from Api.POST_CHECK_OPERATION_URL, which is the same constant used
            // as the cloud path for check operations.
            return Ok(await _mediator.GetResponse(description, request));
        }

        /// <summary>Внесение и изъятие наличных (в облаке - корень адреса)</summary>
        [HttpPost("")]
        public async Task<ActionResult<ApiResult>> MoneyOperation([FromBody] MoneyOperationRequest request,
            [FromServices] IServerInteractionDescription<MoneyOperationRequest, ApiResult<MoneyOperationResponse>> description)
        {
            // The empty route template maps this action to the root address, matching the cloud's
            // root path for deposits and withdrawals.
            return Ok(await _mediator.GetResponse(description, request));
        }

        /// <summary>X-отчёт</summary>
        [HttpPost("api/x-report")]
        public async Task<ActionResult<ApiResult>> XReport([FromBody] XReportRequest request,
            [FromServices] IServerInteractionDescription<XReportRequest, ApiResult<ZXReportResponse>> description)
        {
            // X- and Z-reports share the ZXReportResponse type. Only the request type, the route
            // and the description differ.
            return Ok(await _mediator.GetResponse(description, request));
        }

        /// <summary>Z-отчёт, закрытие смены</summary>
        [HttpPost("api/z-report")]
        public async Task<ActionResult<ApiResult>> ZReport([FromBody] ZReportRequest request,
            [FromServices] IServerInteractionDescription<ZReportRequest, ApiResult<ZXReportResponse>> description)
        {
            return Ok(await _mediator.GetResponse(description, request));
        }
    }
}
