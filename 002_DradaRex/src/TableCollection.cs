using System.Collections;
using System.Collections.Generic;

internal abstract class TableCollection<TTable> : ITableRowOwner, IEnumerableFrTable, IEnumerable, IEnumerable<TTable> where TTable : FrTableRow {
    protected readonly Dictionary<ushort, TTable> tables = new Dictionary<ushort, TTable>(300);

    private string name;

    public string Name {
        get {
            return this.name;
        }
        set {
            this.name = value;
        }
    }

    public ushort TableCount {
        get {
            return (ushort)this.tables.Count;
        }
    }

    public byte FirstTableCode {
        get {
            return this.tables[1].pjvxwv;
        }
    }

    public abstract byte Kind {
        get;
    }

    protected TableCollection(string fi) {
        this.Name = FixedLengthStringHelper.edxwei(fi, 40);
    }

    public ITableRowField GetField(ushort tableNumber, byte fieldNumber) {
        return this.tables[tableNumber][fieldNumber];
    }

    public IEnumerator<TTable> GetEnumerator() {
        return this.tables.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return this.GetEnumerator();
    }
}
