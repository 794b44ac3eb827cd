using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

internal class FiscalChequeCommands : dyfmmi
{
    public FiscalChequeCommands(IList<dyfmem> chequeItems, IList<dyfmel> modifierPrint, IList<dyfmep> paymentPrint)
    {
        paymentPrint = paymentPrint.Take(4).ToList(); //В фискальном чеке максимум 4 платежа
        epkrkx(dyfmls.xplprl, chequeItems);
        epkrkx(dyfmls.xplprl);
        epkrkx(dyfmls.xplprl, modifierPrint);
        epkrky(dyfmls.xplprl, paymentPrint);
        epkrkx(dyfmls.xplprl, paymentPrint);
        bqn(dyfmlt.aroygb, dyfmls.xplprl);
        epkrkx(dyfmls.xplprm, chequeItems);
        epkrkx(dyfmls.xplprm);
        epkrkx(dyfmls.xplprm, modifierPrint);
        epkrky(dyfmls.xplprm, paymentPrint);
        epkrkx(dyfmls.xplprm, paymentPrint);
        bqn(dyfmlt.aroygb, dyfmls.xplpro);
        epkrlc(dyfmls.xplprm);
        bqn(dyfmlt.aroygc, dyfmls.xplpro);
        epkrla(dyfmls.xplprn);
        epkrlb(dyfmls.xplprm);
        epkrkx(amudwh.OfType<TapeStartCommand>().Where(c => c.ChequeType == dyfmls.xplprl), amudwh.OfType<TapeStartCommand>().Where(c => c.ChequeType == dyfmls.xplprm));
        epkrkx(amudwh.OfType<LineCommand>().Where(c => c.ChequeType == dyfmls.xplprl), amudwh.OfType<LineCommand>().Where(c => c.ChequeType == dyfmls.xplprm));
        epkrkx(amudwh.OfType<NameCommand>().Where(c => c.ChequeType == dyfmls.xplprl), amudwh.OfType<NameCommand>().Where(c => c.ChequeType == dyfmls.xplprm));
        epkrkx(amudwh.OfType<AlignmentCommand>().Where(c => c.ChequeType == dyfmls.xplprl), amudwh.OfType<AlignmentCommand>().Where(c => c.ChequeType == dyfmls.xplprm));
        epkrkx(amudwh.OfType<PaddingCommand>().Where(c => c.ChequeType == dyfmls.xplprl), amudwh.OfType<PaddingCommand>().Where(c => c.ChequeType == dyfmls.xplprm));
        while (amudwh.Count < 256)
        {
            bqn(dyfmlt.aroygq, dyfmls.xplpro);
        }
    }
}
