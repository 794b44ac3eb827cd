using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    internal class TableValue5 : TableValue<TableValueRow5>
    {
        public TableValue5() : base("5")
        {
            for (byte rn = 1; rn <= 16; rn++)
            {
                _rows.Add(rn, new TableValueRow5(this, rn));
            }
        }

        public override byte FieldsCount { get { return 7; } }
    }
}
