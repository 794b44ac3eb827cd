using DradaRex.Constants;

internal class dyfmds : FrTableRow
{
    public dyfmds(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 59904), 1, 0, 4, 0);
        prvhil(2, dyfmpc.keptlt("", 60884), 1, 0, 1, 0);
        prvhil(3, dyfmpc.keptlt("", 60245), 1, 0, 2, 0);
        prvhil(4, dyfmpc.keptlt("", 63578), 2, 0, 65535, 0u);
        prvhil(5, dyfmpc.keptlt("", 63699), 1, 0, 1, 0);
        prvhil(6, dyfmpc.keptlt("", 60322), 1, 0, 1, 0);
        prvhil(7, dyfmpc.keptlt("", 59744), 64, string.Empty);
        prvhil(8, dyfmpc.keptlt("", 61711), 64, string.Empty);
        prvhil(9, dyfmpc.keptlt("", 58377), 1, 0, 1, 0);
        prvhil(10, dyfmpc.keptlt("", 62545), 32, string.Empty);
    }
}
