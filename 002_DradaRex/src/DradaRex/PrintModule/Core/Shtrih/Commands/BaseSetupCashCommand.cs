using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Базовая команда ККМ, результат которой вычисляется при выполнении.
    /// </summary>
    internal abstract class BaseSetupCashCommand<TKkm> : BaseCashCommand<TKkm>
        where TKkm : ShtrihKkm
    {
        protected BaseSetupCashCommand(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
        }

        protected override void Execute()
        {
            base.Execute();
            Result = BuildResultSafe();
        }
    }
}
