namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    internal class TableValue2 : TableValue<TableValueRow2>
    {
        public TableValue2(byte maxRowNumber) : base("2")
        {
            for (byte rn = 1; rn <= maxRowNumber; rn++)
            {
                _rows.Add(rn, new TableValueRow2(this, rn));
            }
        }

        public TableValueRow2 this[byte number]
        {
            get { return _rows[number]; }
            set { _rows[number] = value; }
        }

        public override byte FieldsCount { get { return 4; } }
    }
}
