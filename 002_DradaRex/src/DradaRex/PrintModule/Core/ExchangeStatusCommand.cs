/*
 * Declares command 0xFF39 for any device mode without overriding BuildResponse, so its reply is
 * whatever the CommandHandler base produces.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Получить статус информационного обмена
    /// </summary>
    /// <since>1.16</since>
    [Command(0xFF39, "Получить статус информационного обмена", InterceptorType.None, "1.16")]
    class ExchangeStatusCommand : CommandHandler
    {
        public ExchangeStatusCommand(DeviceContext context, ProtocolFrame request)
            : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }
    }
}
