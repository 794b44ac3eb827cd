/*
 * Prints the cliche header lines from ClicheTable and then answers with a fixed two-byte payload.
 * Each line is printed through DeferredActions, so it is printed immediately or appended to a
 * running drain loop.
 */
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Tape
{
    [
        TapeCommandAttribute(
            82,
            "Печать клише",
            InterceptorType.None,
            "1.12"
        )
    ]
    internal class PrintClicheCommand : TapeCommandBase<ShtrihCashier>
    {
        public PrintClicheCommand(CashboxFiscalRegister device, TapeCommandFrame frame) : base(device, frame)
        {
            CollectionAddHelper.bgukdo(RegisterView, FrCommandMode.oknjny);
        }

        protected override TapeCommandFrame ygxero()
        {
            string[] clicheLines = RegisterView.feobdi.djucpv<ClicheTable>()
                .OrderByDescending(entry => entry.pjvxwv)
                .Take(6)
                .OrderBy(entry => entry.pjvxwv)
                .Select(entry => entry.LineText)
                .ToArray();
            foreach (string key in clicheLines)
            {
                // Each closure captures its own key because foreach gives a fresh variable per
                // iteration, so queued prints keep their own text.
                DeferredActions.Run(delegate
                {
                    TapeTextPrinter.PrintTapeLine(RegisterView.feobdi, key, true);
                });
            }
            byte[] data = new byte[2]
            {
                0,
                1
            };
            return new TapeCommandFrame(RegisterView.RequestCommandCode, RegisterView.tghtdo(ShtrihReplyCode.NoErrors.CodeByte).tghtdo(ExecutingOperator.xssiuj).tghtdo(data).tghtdo());
        }
    }
}
