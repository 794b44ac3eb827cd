/*
 * Builds the print-command list for a short cheque from the items alone, with no modifiers or
 * payments. Item commands are written for xplprl and xplprm, followed by a fixed run of section
 * markers. Blocks of aroygq filler sections of kind xplprp come next. Only tape-start and line
 * commands are paired between the two kinds, and the list is then padded to 256 entries. Every
 * step appends through the ChequeCommandsBase helpers, so the sequence of the calls is the layout
 * of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

internal class ShortChequeCommands : ChequeCommandsBase
{
    public ShortChequeCommands(IList<dyfmem> chequeItems)
    {
        epkrkx(DocumentRegisterKind.xplprl, chequeItems);
        epkrkx(DocumentRegisterKind.xplprl);
        epkrkx(DocumentRegisterKind.xplprm, chequeItems);
        epkrkx(DocumentRegisterKind.xplprm);
        // Here epkrky is called only for xplprm and without payments, while the fiscal builder
        // passes payments for both kinds.
        epkrky(DocumentRegisterKind.xplprm);
        epkrkz(DocumentRegisterKind.xplpro);
        // Sections aroygd through aroygo follow in a fixed order. aroygn appears twice, first with
        // kind xplprm and later with xplpro.
        bqn(DocumentSection.aroygd, DocumentRegisterKind.xplpro);
        epkrlc(DocumentRegisterKind.xplprm);
        epkrlc(DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygn, DocumentRegisterKind.xplprm);
        bqn(DocumentSection.aroyge, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygf, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygg, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygh, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygi, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygj, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygk, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygm, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygn, DocumentRegisterKind.xplpro);
        bqn(DocumentSection.aroygo, DocumentRegisterKind.xplpro);
        // Ten aroygq entries of kind xplprp come before aroygp, and eight more follow epkrlb. All
        // of them count toward the 256 total.
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygp, DocumentRegisterKind.xplpro);
        epkrlb(DocumentRegisterKind.xplprm);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        // Only tape-start and line commands are paired here. The filters are lazy queries over
        // printCommands, evaluated when epkrkx enumerates them.
        epkrkx(printCommands.OfType<TapeStartCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprl), printCommands.OfType<TapeStartCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprm));
        epkrkx(printCommands.OfType<LineCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprl), printCommands.OfType<LineCommand>().Where(c => c.ChequeType == DocumentRegisterKind.xplprm));
        // The padding uses aroygq of kind xplprp, where the fiscal builder uses xplpro. If each
        // bqn call appends one entry, a list of 40 commands gets 216 more. The loop ends only if
        // bqn grows the list.
        while (printCommands.Count < 256)
        {
            bqn(DocumentSection.aroygq, DocumentRegisterKind.xplprp);
        }
    }
}
