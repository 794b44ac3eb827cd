using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    internal class TableValue6 : TableValue<TableValueRow6>
    {
        public TableValue6() : base("6")
        {
            for (byte rn = 1; rn <= 6; rn++)
            {
                _rows.Add(rn, new TableValueRow6(this, rn));
            }
        }

        public override byte FieldsCount { get { return 6; } }
    }
}
