namespace DradaRex.PrintModule.Tables
{
    /// <summary>Набор таблиц устройства: владелец таблиц полей и столбцов</summary>
    internal interface DeviceTableSet : ITableRowOwner
    {
    }

    /// <summary>Таблица устройства из полей (номер, название, размер, диапазон, значение по умолчанию)</summary>
    internal abstract class FieldTable : FrTableRow
    {
        protected FieldTable(DeviceTableSet owner, byte number)
            : base(owner, number)
        {
        }
    }

    /// <summary>Таблица устройства из столбцов (номер, название, размер)</summary>
    internal abstract class ColumnTable : FrTableRow
    {
        protected ColumnTable(DeviceTableSet owner, byte number)
            : base(owner, number)
        {
        }
    }
}
