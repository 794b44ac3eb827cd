namespace DradaRex.PrintModule.Core.Shtrih
{
    internal abstract class PrintPackageFlags : FrTableRow
    {
        protected PrintPackageFlags(ITableRowOwner owner, byte number) : base(owner, number)
        {
        }

        protected void AddFlag(byte number, string code, byte defaultValue = 1)
        {
            prvhil(number, code,
                1,
                1u,
                7u,
                defaultValue);
        }
    }
}
