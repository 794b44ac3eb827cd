using DradaRex.Constants;

internal class dyfmdr : FrTableRow
{
    public dyfmdr(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 61096), 1, 0, 1, 0);
        prvhil(2, dyfmpc.keptlt("", 58284), 16, string.Empty);
        prvhil(3, dyfmpc.keptlt("", 60979), 16, string.Empty);
        prvhil(4, dyfmpc.keptlt("", 59477), 16, string.Empty);
        prvhil(5, dyfmpc.keptlt("", 61443), 16, string.Empty);
    }
}
