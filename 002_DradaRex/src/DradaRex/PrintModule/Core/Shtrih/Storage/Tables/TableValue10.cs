using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    internal class TableValue10 : TableValue<TableValueRow10>
    {
        public TableValue10(EmulatorModelEnum modelEnum) : base("10")
        {
            for (byte rn = 1; rn <= 1; rn++)
            {
                if (modelEnum == EmulatorModelEnum.ShtrihOnline)
                {
                    _rows.Add(rn, new TableValueRow10_1(this, rn));
                }
                else
                {
                    _rows.Add(rn, new TableValueRow10(this, rn));
                }
            }
        }

        public byte this[string code]
        {
            get { return ((ByteFieldValue)_rows[1][code]).Value; }
            set { ((ByteFieldValue)_rows[1][code]).Value = value; }
        }

        public override byte FieldsCount { get { return 10; } }
    }
}
