using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    internal class TableValue4 : TableValue<TableValueRow4>
    {
        public TableValue4() : base("4")
        {
            for (byte rn = 1; rn <= 4; rn++)
            {
                _rows.Add(rn, new TableValueRow4(this, rn));
            }
        }

        public override byte FieldsCount { get { return 5; } }
    }
}
