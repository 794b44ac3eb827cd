using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

/// <summary>
/// Раскладка чековой ленты ФР: список команд печати (<see cref="PrintCommand"/>), номер команды в списке — её код.
/// Команды идут по видам чека (<see cref="DocumentRegisterKind"/>); команда копии ссылается на ту же команду основного чека (Parent).
/// </summary>
internal abstract class ChequeCommandsBase
{
    protected readonly List<PrintCommand> printCommands = new List<PrintCommand>();

    /// <summary>Команды раскладки по кодам</summary>
    public IList<PrintCommand> Commands
    {
        get { return printCommands; }
    }

    /// <summary>Раздел</summary>
    protected void bqn(DocumentSection section, DocumentRegisterKind chequeType)
    {
        Add(new SectionCommand { Section = section }, chequeType);
    }

    /// <summary>Начало чековой ленты для каждой строки чека</summary>
    protected void epkrkx(DocumentRegisterKind chequeType, IList<dyfmem> chequeItems)
    {
        foreach (var item in chequeItems)
            Add(new TapeStartCommand { ChequeItem = item }, chequeType);
    }

    /// <summary>Строки скидки и наценки</summary>
    protected void epkrkx(DocumentRegisterKind chequeType)
    {
        Add(new LineCommand { ModifierType = ModifierTypeEnum.Discount }, chequeType);
        Add(new LineCommand { ModifierType = ModifierTypeEnum.Markup }, chequeType);
    }

    /// <summary>Печатные формы наименований</summary>
    protected void epkrkx(DocumentRegisterKind chequeType, IList<FnPaymentRequisiteTag> modifierPrint)
    {
        foreach (var modifier in modifierPrint)
            Add(new NameCommand { Modifier = modifier }, chequeType);
    }

    /// <summary>Отступы оплат</summary>
    protected void epkrkx(DocumentRegisterKind chequeType, IList<FnTag> paymentPrint)
    {
        foreach (var payment in paymentPrint)
            Add(new PaddingCommand { Payment = payment }, chequeType);
    }

    /// <summary>Выравнивание оплат</summary>
    protected void epkrky(DocumentRegisterKind chequeType, IList<FnTag> paymentPrint)
    {
        foreach (var payment in paymentPrint)
            Add(new AlignmentCommand { Payment = payment }, chequeType);
    }

    /// <summary>Начало нового чека</summary>
    protected void epkrky(DocumentRegisterKind chequeType)
    {
        Add(new ChequeStartCommand(), chequeType);
    }

    /// <summary>Прогон бумаги</summary>
    protected void epkrkz(DocumentRegisterKind chequeType)
    {
        Add(new PaperFeedCommand(), chequeType);
    }

    /// <summary>Отрезка</summary>
    protected void epkrla(DocumentRegisterKind chequeType)
    {
        Add(new CutCommand(), chequeType);
    }

    /// <summary>Частичная отрезка</summary>
    protected void epkrlb(DocumentRegisterKind chequeType)
    {
        Add(new PartialCutCommand(), chequeType);
    }

    /// <summary>Прогон бумаги перед чеком</summary>
    protected void epkrlc(DocumentRegisterKind chequeType)
    {
        Add(new PaperFeedCommand(), chequeType);
    }

    /// <summary>Команды копии (children) ссылаются на команды основного чека (parents) по порядку</summary>
    protected void epkrkx<T>(IEnumerable<T> parents, IEnumerable<T> children) where T : PrintCommand
    {
        foreach (var pair in parents.Zip(children, (parent, child) => new { parent, child }))
            pair.child.Parent = pair.parent;
    }

    private void Add(PrintCommand command, DocumentRegisterKind chequeType)
    {
        command.Code = (byte)printCommands.Count;
        command.ChequeType = chequeType;
        printCommands.Add(command);
    }
}
