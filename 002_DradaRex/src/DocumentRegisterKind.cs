/// <summary>Вид регистров и строк документа ФР</summary>
internal enum DocumentRegisterKind
{
    /// <summary>Регистры смены: обнуляются Z-отчётом</summary>
    xplprm,

    /// <summary>Счётчики документов</summary>
    xplpro,

    // Виды чека в раскладке чековой ленты (ChequeCommandsBase, PrintCommand.ChequeType)
    xplprl,
    xplprn,
    xplprp
}
