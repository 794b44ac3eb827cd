using DradaRex.Interceptors;
using DradaRex.PrintModule.Core.Cashes.Operations;
using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Commands.KKM
{
    /// <summary>
    /// Команда ККМ над открытым чеком: чековая операция (<see cref="CheckOperationBase"/>) на ФР.
    /// </summary>
    internal abstract class BaseKKMCommand : CheckOperationBase
    {
        protected BaseKKMCommand(ReceiptAndFiscalDeviceContext context, Context parentContext = null)
            : base((ShtrihDevice)context, parentContext)
        {
        }
    }
}
