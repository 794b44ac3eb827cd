using System;
using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    internal class TableValue8 : TableValue<TableValueRow8>
    {
        public TableValue8(EmulatorModelEnum modelEnum) : base("8")
        {
            for (byte rn = 1; rn <= 1; rn++)
            {
                switch (modelEnum)
                {
                    case EmulatorModelEnum.ShtrihFrF:
                        _rows.Add(rn, new TableValueRow8FrF(this, rn));
                        break;
                    case EmulatorModelEnum.ShtrihFrPTKZ:
                        _rows.Add(rn, new TableValueRow8FrPTKZ(this, rn));
                        break;
                    case EmulatorModelEnum.ShtrihMFr:
                        _rows.Add(rn, new TableValueRow8MFr(this, rn));
                        break;
                    case EmulatorModelEnum.ShtrihLightFKZ:
                        _rows.Add(rn, new TableValueRow8MFr(this, rn));
                        break;
                    case EmulatorModelEnum.ShtrihFrK:
                        _rows.Add(rn, new TableValueRow8FrK(this, rn));
                        break;
                    case EmulatorModelEnum.ShtrihOnline:
                        _rows.Add(rn, new TableValueRow8Online(this, rn));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(modelEnum), modelEnum, null);
                }
            }
        }

        public byte this[byte number]
        {
            get { return ((ByteFieldValue)_rows[1][number]).Value; }
            set { ((ByteFieldValue)_rows[1][number]).Value = value; }
        }

        public override byte FieldsCount { get { return 8; } }
    }
}
