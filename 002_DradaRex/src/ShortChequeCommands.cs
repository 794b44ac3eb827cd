using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

internal class ShortChequeCommands : dyfmmi
{
    public ShortChequeCommands(IList<dyfmem> chequeItems)
    {
        epkrkx(dyfmls.xplprl, chequeItems);
        epkrkx(dyfmls.xplprl);
        epkrkx(dyfmls.xplprm, chequeItems);
        epkrkx(dyfmls.xplprm);
        epkrky(dyfmls.xplprm);
        epkrkz(dyfmls.xplpro);
        bqn(dyfmlt.aroygd, dyfmls.xplpro);
        epkrlc(dyfmls.xplprm);
        epkrlc(dyfmls.xplpro);
        bqn(dyfmlt.aroygn, dyfmls.xplprm);
        bqn(dyfmlt.aroyge, dyfmls.xplpro);
        bqn(dyfmlt.aroygf, dyfmls.xplpro);
        bqn(dyfmlt.aroygg, dyfmls.xplpro);
        bqn(dyfmlt.aroygh, dyfmls.xplpro);
        bqn(dyfmlt.aroygi, dyfmls.xplpro);
        bqn(dyfmlt.aroygj, dyfmls.xplpro);
        bqn(dyfmlt.aroygk, dyfmls.xplpro);
        bqn(dyfmlt.aroygm, dyfmls.xplpro);
        bqn(dyfmlt.aroygn, dyfmls.xplpro);
        bqn(dyfmlt.aroygo, dyfmls.xplpro);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygp, dyfmls.xplpro);
        epkrlb(dyfmls.xplprm);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        bqn(dyfmlt.aroygq, dyfmls.xplprp);
        epkrkx(amudwh.OfType<TapeStartCommand>().Where(c => c.ChequeType == dyfmls.xplprl), amudwh.OfType<TapeStartCommand>().Where(c => c.ChequeType == dyfmls.xplprm));
        epkrkx(amudwh.OfType<LineCommand>().Where(c => c.ChequeType == dyfmls.xplprl), amudwh.OfType<LineCommand>().Where(c => c.ChequeType == dyfmls.xplprm));
        while (amudwh.Count < 256)
        {
            bqn(dyfmlt.aroygq, dyfmls.xplprp);
        }
    }
}
