namespace DradaRex.PrintModule.Core.Shtrih.Core
{
    /// <summary>
    /// Поле таблицы ФР: название и размер.
    /// </summary>
    internal interface TableField
    {
        string Name { get; }

        byte Size { get; }
    }

    /// <summary>
    /// Числовое поле таблицы ФР: диапазон значений.
    /// </summary>
    internal interface NumericTableField : TableField
    {
        uint MinValue { get; }

        uint MaxValue { get; }
    }
}
