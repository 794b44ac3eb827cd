/*
 * Two abstract storno position bases over ReceiptStornoPositionBase. ReceiptStornoItem only
 * forwards its contexts, while ReceiptStornoPosition rejects every command in ValidateState.
 */
using DradaRex.Constants.Enums;
using DradaRex.Interceptors;
using DradaRex.PrintModule.Attributes;
using DradaRex.PrintModule.Core.Attributes;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.ReceiptTagWriters;

namespace DradaRex.PrintModule.Core.Commands.KKM
{
    abstract class ReceiptStornoItem : ReceiptStornoPositionBase
    {
        protected ReceiptStornoItem(ReceiptAndFiscalDeviceContext context, Context parentContext) : base(context, parentContext)
        {
        }
    }

    abstract class ReceiptStornoPosition : ReceiptStornoPositionBase, IReceiptStornoPosition
    {
        protected ReceiptStornoPosition(ReceiptAndFiscalDeviceContext context, Context parentContext) : base(context, parentContext)
        {
        }

        protected override void ValidateState()
        {
            base.ValidateState();

            // Set unconditionally after the base state checks, so every subclass fails with
            // CommandNotSupported.
            this.SetError(Codes.CommandNotSupported);
        }
    }
}
