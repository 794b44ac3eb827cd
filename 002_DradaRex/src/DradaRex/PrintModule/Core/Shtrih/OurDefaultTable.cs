namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class OurDefaultTable : FrTableRow
    {
        public OurDefaultTable(ITableRowOwner owner, byte number) : base(owner, number)
        {
            prvhil(1, "NX", 20, string.Empty);
            prvhil(2, "AP", 1, 0, 255, 1);
            prvhil(3, "PF", 1, 0, 2, 0);
            prvhil(4, "EM", 1, 0, 1, 0);
            prvhil(5, "HP", 1, 0, 32, 5);
            prvhil(6, "VI", 1, 0, 255, 0);
            prvhil(7, "PW", 1, 0, 1, 1);
            prvhil(8, "PV", 1, 0, 1, 0);
            prvhil(9, "PE", 1, 0, 3, 0);
            prvhil(10, "UT", 1, 0, 2, 0);
            prvhil(11, "UC", 1, 0, 23, 1);
            prvhil(12, "MI", 1, 0, 59, 1);
            prvhil(13, "EQ", 1, 0, 2, 0);
            prvhil(14, "CE", 1, 0, 2, 0);
        }
    }
}
