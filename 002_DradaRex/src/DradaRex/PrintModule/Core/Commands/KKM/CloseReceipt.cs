/*
 * A KKM command class that adds no behaviour of its own: the constructor only passes both contexts
 * to BaseKKMCommand, and the attribute supplies the interceptor metadata.
 */
using DradaRex.Interceptors;
using DradaRex.PrintModule.Core.Attributes;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Commands.KKM
{
    [InterceptorInfo(0x85, "Закрытие чека", InterceptorType.None, "1.12")]
    class CloseReceipt : BaseKKMCommand
    {
        public CloseReceipt(ReceiptAndFiscalDeviceContext context, Context parentContext = null) : base(context, parentContext)
        {
        }
    }
}
