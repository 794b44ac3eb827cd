/*
 * Handles command 0xFF09 in the opened, expired and closed session modes. It replies with the
 * current time, the Inn and registration number registers, then zero-filled fields.
 */
namespace DradaRex.PrintModule.Core
{
    using System;
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Запрос итогов последней фискализации (перерегистрации)
    /// </summary>
    /// <since>1.16</since>
    [Command(0xFF09, "Запрос итогов последней фискализации (перерегистрации)", InterceptorType.None, "1.16")]
    class LastFiscalizationTotalsCommand : CommandHandler<OperatorPasswordRequest>
    {
        public LastFiscalizationTotalsCommand(DeviceContext context, ProtocolFrame request)
            : base(context, request)
        {
            Options.Add(DeviceMode.SessionOpened);
            Options.Add(DeviceMode.SessionExpired);
            Options.Add(DeviceMode.SessionClosed);
        }

        protected override ProtocolFrame BuildResponse()
        {
            // After the 20-byte registration number come three zero bytes and 24 zero bytes in
            // blocks of 12, 4, 4 and 4. Only the timestamp and the two register values differ
            // between calls.
            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success).AppendDateTime(DateTime.Now).Append(Context.ExecutionContext.DeviceState.Registers.Inn)
                .Append(Context.ExecutionContext.DeviceState.Registers.RegistrationNumber, 20)
                .Append((byte) 0).Append((byte) 0)
                .Append((byte) 0)
                .Append(new byte[12])
                .Append(new byte[4])
                .Append(new byte[4])
                .Append(new byte[4])
                .ToArray());
        }
    }
}
