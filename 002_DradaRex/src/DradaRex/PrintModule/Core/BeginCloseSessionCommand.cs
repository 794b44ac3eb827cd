/*
 * Handles command 0xFF42 as a procedure: the constructor lists the opened and expired session
 * modes in Options, and Execute does nothing.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Начать закрытие смены
    /// </summary>
    /// <since>1.16</since>
    [Command(0xFF42, "Начать закрытие смены", InterceptorType.None, "1.16")]
    class BeginCloseSessionCommand : ProcedureHandler
    {
        public BeginCloseSessionCommand(DeviceContext context, ProtocolFrame request) : base(context, request)
        {
            Options.Add(DeviceMode.SessionOpened);
            Options.Add(DeviceMode.SessionExpired);
        }

        /// <summary>
        /// This handler performs no work when executed; the body is empty.
        /// </summary>
        protected override void Execute()
        {
        }
    }
}
