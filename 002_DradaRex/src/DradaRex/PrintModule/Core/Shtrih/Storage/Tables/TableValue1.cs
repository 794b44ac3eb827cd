using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    internal class TableValue1 : TableValue<TableValueRow1>
    {
        public TableValue1() : base("1")
        {
            for (byte rn = 1; rn <= 17; rn++)
            {
                _rows.Add(rn, new TableValueRow1(this, rn));
            }
        }

        public override byte FieldsCount { get { return 9; } }
    }
}
