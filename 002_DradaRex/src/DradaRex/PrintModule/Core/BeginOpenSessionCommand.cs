/*
 * Handles command 0xFF41 by parsing an operator password request, listing only the closed session
 * mode in Options, and echoing the operator number back.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Начать открытие смены
    /// </summary>
    /// <since>1.16</since>
    [Command(0xFF41, "Начать открытие смены", InterceptorType.None, "1.16")]
    class BeginOpenSessionCommand : CommandHandler<OperatorPasswordRequest>
    {
        public BeginOpenSessionCommand(DeviceContext context, ProtocolFrame request) : base(context, request)
        {
            Options.Add(DeviceMode.SessionClosed);
        }

        protected override ProtocolFrame BuildResponse()
        {
            // The reply is two bytes: the success code, then the operator number read by casting
            // Request to OperatorRequest.
            return new ProtocolFrame(Context.Protocol, new byte[] {ResultCodes.Common.Success, ((OperatorRequest)Request).OperatorNumber});
        }
    }
}
