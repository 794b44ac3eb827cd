using DradaRex.Constants;

internal class dyfmdt : FrTableRow
{
    public dyfmdt(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 58114), 64, string.Empty);
        prvhil(2, dyfmpc.keptlt("", 59870), 2, 1, 65535, 1u);
        prvhil(3, dyfmpc.keptlt("", 59582), 2, 0, 65535, 0u);
        prvhil(4, dyfmpc.keptlt("", 60312), 2, 0, 3000, 0u);
    }
}
