using DradaRex.Constants;

internal class dyfmdu : FrTableRow
{
    public dyfmdu(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 58398), 1, 0, 1, 1);
        prvhil(2, dyfmpc.keptlt("", 61312), 1, 3, 8, 3);
        prvhil(3, dyfmpc.keptlt("", 61891), 1, 0, 3, 0);
        prvhil(4, dyfmpc.keptlt("", 63702), 1, 0, 8, 0);
        prvhil(5, dyfmpc.keptlt("", 61504), 1, 0, 2, 1);
        prvhil(6, dyfmpc.keptlt("", 63301), 1, 3, 8, 3);
        prvhil(7, dyfmpc.keptlt("", 63169), 1, 0, 3, 0);
        prvhil(8, dyfmpc.keptlt("", 59856), 1, 0, 8, 0);
        prvhil(9, dyfmpc.keptlt("", 62550), 1, 0, 2, 1);
    }
}
