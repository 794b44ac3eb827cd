/*
 * Handles command 0xae by reporting register totals, each of the four 6-byte fields being a
 * register total multiplied by the current session number.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Запрос состояния по коду 2 ЭКЛЗ
    /// </summary>
    /// <since>1.12</since>
    [Command(0xae, "Запрос состояния по коду 2 ЭКЛЗ", InterceptorType.None, "1.12")]
    class EklzStateCode2Command : CommandHandler
    {
        public EklzStateCode2Command(DeviceContext context, ProtocolFrame request) : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }

        protected override ProtocolFrame BuildResponse()
        {
            RegisterSet registers = Context.ExecutionContext.DeviceState.Registers;

            // The first field is DebitTotal cast to short, followed by debit, cash, income return
            // and income products. For example, DebitTotal 12 with session number 3 gives 12 in
            // the first field and 36 in the following 6-byte field.
            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success)
                .Append((short) registers.DebitTotal)
                .Append((ulong)(registers.DebitTotal * Context.ExecutionContext.DeviceState.Registers.SessionNumber), 6)
                .Append((ulong)(registers.CashTotal * Context.ExecutionContext.DeviceState.Registers.SessionNumber), 6)
                .Append((ulong)(registers.IncomeReturnTotal * Context.ExecutionContext.DeviceState.Registers.SessionNumber), 6)
                .Append((ulong)(registers.IncomeTotal * Context.ExecutionContext.DeviceState.Registers.SessionNumber), 6)
                .ToArray());
        }
    }
}
