/// <summary>Вид регистров и строк документа ФР</summary>
internal enum dyfmls
{
    /// <summary>Регистры смены: обнуляются Z-отчётом</summary>
    xplprm,

    /// <summary>Счётчики документов</summary>
    xplpro,

    // Виды чека в раскладке чековой ленты (dyfmmi, PrintCommand.ChequeType)
    xplprl,
    xplprn,
    xplprp
}
