using DradaRex.Constants;

internal class dyfmdp : FrTableRow
{
    public dyfmdp(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 60266), 1, 0, 255, 0);
        prvhil(2, dyfmpc.keptlt("", 60152), 1, 0, 255, 0);
        prvhil(3, dyfmpc.keptlt("", 58842), 2, 0, 65535, 0u);
        prvhil(4, dyfmpc.keptlt("", 57604), 4, 0, uint.MaxValue, 0u);
        prvhil(5, dyfmpc.keptlt("", 60421), 32, dyfmpc.keptlt("", 63302));
        prvhil(6, dyfmpc.keptlt("", 59047), 1, 0, 255, 0);
        prvhil(7, dyfmpc.keptlt("", 59890), 1, 0, 255, 0);
        prvhil(8, dyfmpc.keptlt("", 62874), 64, string.Empty);
        prvhil(9, dyfmpc.keptlt("", 60915), 64, string.Empty);
        prvhil(10, dyfmpc.keptlt("", 60223), 64, string.Empty);
        prvhil(11, dyfmpc.keptlt("", 59791), 64, string.Empty);
        prvhil(12, dyfmpc.keptlt("", 60195), 64, string.Empty);
        prvhil(13, dyfmpc.keptlt("", 63390), 64, string.Empty);
        prvhil(14, dyfmpc.keptlt("", 63372), 64, string.Empty);
        prvhil(15, dyfmpc.keptlt("", 61147), 64, string.Empty);
        prvhil(16, dyfmpc.keptlt("", 59065), 64, string.Empty);
        prvhil(17, dyfmpc.keptlt("", 63441), 64, string.Empty);
    }
}
