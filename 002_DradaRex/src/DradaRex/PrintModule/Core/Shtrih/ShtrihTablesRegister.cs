using DradaRex.PrintModule.Core.Shtrih.Storage.Tables.Data;
using System;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihTablesRegister : dyfmfe<dyfmev>
    {
        public ShtrihTablesRegister(): base("") 
        {
            for (byte number = 1; number <= 30; ++number)
            {
                switch (number)
                {
                    case 29:
                        rouman.Add(number,
                            new dyfmer(this, number) { xssiuj = "" });
                        continue;
                    case 30:
                        rouman.Add(number,
                            new dyfmet(this, number) { xssiuj = "" });
                        continue;
                    default:
                        rouman.Add(number,
                            new dyfmes(this, number) { xssiuj = String.Format("Ряд {0}", number) });
                        continue;
                }
            }
        }

        public dyfmev this[ushort number]
        {
            get { return rouman[number]; }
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
