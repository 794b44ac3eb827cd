/// <summary>Раздел документа ФР</summary>
internal enum dyfmlt
{
    /// <summary>Отчёт без гашения (X-отчёт)</summary>
    aroyge
}
