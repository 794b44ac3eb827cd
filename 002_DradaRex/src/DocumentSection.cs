/// <summary>Раздел документа ФР</summary>
internal enum DocumentSection
{
    /// <summary>Отчёт без гашения (X-отчёт)</summary>
    aroyge,

    // Разделы раскладки чека (ChequeCommandsBase, SectionCommand)
    aroygb,
    aroygc,
    aroygd,
    aroygf,
    aroygg,
    aroygh,
    aroygi,
    aroygj,
    aroygk,
    aroygm,
    aroygn,
    aroygo,
    aroygp,

    /// <summary>Пустой раздел: им раскладка дополняется до 256 команд</summary>
    aroygq
}
