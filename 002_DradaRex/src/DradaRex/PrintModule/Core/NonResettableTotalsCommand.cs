/*
 * Handles command 0x00fe in any mode by returning four register totals, scaled by 100 and sent as
 * long values in the order debit, cash, income return, income.
 */
namespace DradaRex.PrintModule.Core
{
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Получить необнуляемые суммы
    /// </summary>
    /// <since>1.16</since>
    [Command(0x00fe, "Получить необнуляемые суммы", InterceptorType.None, "1.16")]
    class NonResettableTotalsCommand : CommandHandler
    {
        public NonResettableTotalsCommand(DeviceContext context, ProtocolFrame request) : base(context, request)
        {
            Options.Add(DeviceMode.Any);
        }

        protected override ProtocolFrame BuildResponse()
        {
            // Scaling by 100 expresses totals in hundredths, so CashTotal 12.34 becomes 1234. The
            // later long cast drops any remaining fraction, so 12.345 gives 1234.5 and is sent as
            // 1234.
            decimal cash = Context.ExecutionContext.DeviceState.Registers.CashTotal * 100m;
            decimal income = Context.ExecutionContext.DeviceState.Registers.IncomeTotal * 100m;
            decimal incomeReturn = Context.ExecutionContext.DeviceState.Registers.IncomeReturnTotal * 100m;
            decimal debet = Context.ExecutionContext.DeviceState.Registers.DebitTotal * 100m;

            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success)
                .Append((long)debet)
                .Append((long)cash)
                .Append((long)incomeReturn)
                .Append((long)income)
                .ToArray());
        }
    }
}
