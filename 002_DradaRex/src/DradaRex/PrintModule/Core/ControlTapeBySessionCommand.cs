/*
 * Handles command 0xa6 in any device mode by replying with only a success code; no control tape
 * data is read or returned.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Контрольная лента из ЭКЛЗ по номеру смены
    /// </summary>
    /// <since>1.12</since>
    [Command(0xa6, "Контрольная лента из ЭКЛЗ по номеру смены", InterceptorType.None, "1.12")]
    class ControlTapeBySessionCommand : CommandHandler
    {
        public ControlTapeBySessionCommand(DeviceContext context, ProtocolFrame request) : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }

        protected override ProtocolFrame BuildResponse()
        {
            // Nothing is appended after the success code that CreateAnswer starts with.
            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success).ToArray());
        }
    }
}
