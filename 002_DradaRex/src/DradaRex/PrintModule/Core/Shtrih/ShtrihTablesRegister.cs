using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;
using System;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihTablesRegister : FrRowTable<ShtrihOperator>
    {
        public ShtrihTablesRegister(): base("") 
        {
            for (byte number = 1; number <= 30; ++number)
            {
                switch (number)
                {
                    case 29:
                        RowsByNumber.Add(number,
                            new ShtrihSeniorCashier(this, number) { xssiuj = "" });
                        continue;
                    case 30:
                        RowsByNumber.Add(number,
                            new ShtrihAdministrator(this, number) { xssiuj = "" });
                        continue;
                    default:
                        RowsByNumber.Add(number,
                            new ShtrihCashier(this, number) { xssiuj = String.Format("Ряд {0}", number) });
                        continue;
                }
            }
        }

        public ShtrihOperator this[ushort number]
        {
            get { return RowsByNumber[number]; }
        }

        public override byte yoyhei
        {
            get
            {
                return 2;
            }
        }
    }
}
