using DradaRex.Constants;

internal class dyfmdn : FrTableRow
{
    public dyfmdn(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 59939), 128, string.Empty);
        prvhil(2, dyfmpc.keptlt("", 59673), 17, string.Empty);
        prvhil(3, dyfmpc.keptlt("", 57429), 1, 0, 255, 0);
        prvhil(4, dyfmpc.keptlt("", 61571), 21, string.Empty);
        prvhil(5, dyfmpc.keptlt("", 63579), 1, 0, 1, 0);
        prvhil(6, dyfmpc.keptlt("", 60848), 1, 0, 1, 0);
        prvhil(7, dyfmpc.keptlt("", 62713), 1, 0, 1, 0);
        prvhil(8, dyfmpc.keptlt("", 60077), 1, 0, 1, 0);
        prvhil(9, dyfmpc.keptlt("", 58556), 1, 0, 1, 0);
        prvhil(10, dyfmpc.keptlt("", 57468), 1, 0, 1, 0);
        prvhil(11, dyfmpc.keptlt("", 57745), 20, string.Empty);
        prvhil(12, dyfmpc.keptlt("", 62666), 1, 0, 1, 0);
        prvhil(13, dyfmpc.keptlt("", 58807), 1, 0, 1, 0);
        prvhil(14, dyfmpc.keptlt("", 58210), 1, 0, 1, 0);
        prvhil(15, dyfmpc.keptlt("", 63206), 1, 0, 1, 0);
        prvhil(16, dyfmpc.keptlt("", 62756), 1, 0, 255, 0);
        prvhil(17, dyfmpc.keptlt("", 58553), 64, string.Empty);
        prvhil(18, dyfmpc.keptlt("", 58038), 17, string.Empty);
        prvhil(19, dyfmpc.keptlt("", 59211), 128, string.Empty);
        prvhil(20, dyfmpc.keptlt("", 60845), 128, string.Empty);
        prvhil(21, dyfmpc.keptlt("", 58996), 64, string.Empty);
        prvhil(22, dyfmpc.keptlt("", 62296), 64, string.Empty);
        prvhil(23, dyfmpc.keptlt("", 60236), 17, string.Empty);
        prvhil(24, dyfmpc.keptlt("", 58663), 128, string.Empty);
        prvhil(25, dyfmpc.keptlt("", 62223), 1, 1, 3, 0);
        prvhil(26, dyfmpc.keptlt("", 59603), 1, 1, 4, 0);
        prvhil(27, dyfmpc.keptlt("", 62331), 4, 0, uint.MaxValue, 0u);
        prvhil(28, dyfmpc.keptlt("", 61066), 128, string.Empty);
        prvhil(29, dyfmpc.keptlt("", 63266), 128, string.Empty);
        prvhil(30, dyfmpc.keptlt("", 62923), 128, string.Empty);
        prvhil(31, dyfmpc.keptlt("", 57351), 128, string.Empty);
    }
}
