/*
 * Builds the fixed print-command list for a fiscal cheque. The same block of item, modifier and
 * payment commands is emitted for xplprl and then for xplprm, followed by section markers and
 * closing commands. Matching command types from the two kinds are then paired through epkrkx, and
 * filler sections pad the list. Each step works on printCommands inherited from
 * ChequeCommandsBase, so the order of the calls sets the order of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

internal class FiscalChequeCommands : ChequeCommandsBase
{
    public FiscalChequeCommands(IList<dyfmem> chequeItems, IList<FnPaymentRequisiteTag> modifierPrint, IList<FnTag> paymentPrint)
    {
        // Payments past the first four are dropped: six payments become the first four, in their
        // original order. The reassigned list is used only inside this constructor.
        paymentPrint = paymentPrint.Take(4).ToList(); //В фискальном чеке максимум 4 платежа
        epkrkx(DocumentRegisterKind.xplprl, chequeItems);
        epkrkx(DocumentRegisterKind.xplprl);
        epkrkx(DocumentRegisterKind.xplprl, modifierPrint);
        epkrky(DocumentRegisterKind.xplprl, paymentPrint);
        epkrkx(DocumentRegisterKind.xplprl, paymentPrint);
        bqn(DocumentSection.aroygb, DocumentRegisterKind.xplprl);
        // The xplprm block repeats the xplprl block with the same inputs. The section written
        // after it uses xplpro, not the kind of the block.
        epkrkx(DocumentRegisterKind.xplprm, chequeItems);
        epkrkx(DocumentRegisterKind.xplprm);
        epkrkx(DocumentRegisterKind.xplprm, modifierPrint);
        epkrky(DocumentRegisterKind.xplprm, paymentPrint);
        epkrkx(DocumentRegisterKind.xplprm, paymentPrint);
        bqn(DocumentSection.aroygb, DocumentRegisterKind.xplpro);
        epkrlc(DocumentRegisterKind.xplprm);
        bqn(DocumentSection.aroygc, DocumentRegisterKind.xplpro);
        epkrla(DocumentRegisterKind.xplprn);
        epkrlb(DocumentRegisterKind.xplprm);
        // Each pairing call takes one command type filtered to ChequeType xplprl and the same type
        // filtered to xplprm. These are lazy LINQ queries over printCommands, so they are
        // evaluated only when epkrkx enumerates them.
        epkrkx(printCommands.OfType<TapeStartCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprl), printCommands.OfType<TapeStartCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprm));
        epkrkx(printCommands.OfType<LineCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprl), printCommands.OfType<LineCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprm));
        epkrkx(printCommands.OfType<NameCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprl), printCommands.OfType<NameCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprm));
        epkrkx(printCommands.OfType<AlignmentCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprl), printCommands.OfType<AlignmentCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprm));
        epkrkx(printCommands.OfType<PaddingCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprl), printCommands.OfType<PaddingCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprm));
        // The list is padded up to 256 entries with aroygq sections of kind xplpro, and nothing is
        // added if it already has 256 or more. The loop ends only if each bqn call grows
        // printCommands.
        while (printCommands.Count < 256)
        {
            bqn(DocumentSection.aroygq, DocumentRegisterKind.xplpro);
        }
    }
}
