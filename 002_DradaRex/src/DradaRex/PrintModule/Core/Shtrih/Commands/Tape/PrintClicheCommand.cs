using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Tape
{
    [
        dyfmlx(
            82,
            "Печать клише",
            InterceptorType.None,
            "1.12"
        )
    ]
    internal class PrintClicheCommand : dyfmio<dyfmes>
    {
        public PrintClicheCommand(dyfmbf device, dyfmfz frame) : base(device, frame)
        {
            nmdmiw.bgukdo(acnmkx, dyfmlr.oknjny);
        }

        protected override dyfmfz ygxero()
        {
            string[] clicheLines = acnmkx.feobdi.djucpv<dyfmfe>()
                .OrderByDescending(entry => entry.pjvxwv)
                .Take(6)
                .OrderBy(entry => entry.pjvxwv)
                .Select(entry => entry.ulaquj)
                .ToArray();
            foreach (string key in clicheLines)
            {
                DeferredActions.Run(delegate
                {
                    vufrxc.ybxkhb(acnmkx.feobdi, key, true);
                });
            }
            byte[] data = new byte[2]
            {
                0,
                1
            };
            return new dyfmfz(acnmkx.lhjddj, acnmkx.tghtdo(vufrzp.wqgiut.hcqsvx).tghtdo(rmhjoi.xssiuj).tghtdo(data).tghtdo());
        }
    }
}
