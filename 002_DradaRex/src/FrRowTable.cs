using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;

/// <summary>
/// Таблица ФР из строк одного вида (<see cref="FrTableRow"/>), пронумерованных с 1 (RowsByNumber — строки по номерам).
/// </summary>
internal abstract class FrRowTable<T> : TableCollection<T>, Table where T : FrTableRow
{
    protected FrRowTable(string name)
        : base(name)
    {
    }

    /// <summary>Строки по номерам</summary>
    protected System.Collections.Generic.Dictionary<ushort, T> RowsByNumber
    {
        get { return tables; }
    }

    /// <summary>Вид таблицы</summary>
    public abstract byte yoyhei { get; }

    public override byte Kind
    {
        get { return yoyhei; }
    }

    public ushort RowCount
    {
        get { return TableCount; }
    }

    public byte FieldCount
    {
        get { return tables.Values.First().FieldCount; }
    }

    TableField Table.GetField(ushort row, byte field)
    {
        return GetField(row, field);
    }
}
