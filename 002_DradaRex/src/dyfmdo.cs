using DradaRex.Constants;

internal class dyfmdo : FrTableRow
{
    public dyfmdo(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 61424), 21, string.Empty);
        prvhil(2, dyfmpc.keptlt("", 61614), 17, string.Empty);
        prvhil(3, dyfmpc.keptlt("", 59741), 21, string.Empty);
        prvhil(4, dyfmpc.keptlt("", 60237), 17, string.Empty);
        prvhil(5, dyfmpc.keptlt("", 58730), 1, 0, 255, 0);
        prvhil(6, dyfmpc.keptlt("", 59322), 1, 0, 255, 0);
        prvhil(7, dyfmpc.keptlt("", 63139), 128, string.Empty);
        prvhil(8, dyfmpc.keptlt("", 62533), 64, string.Empty);
        prvhil(9, dyfmpc.keptlt("", 61571), 128, string.Empty);
        prvhil(10, dyfmpc.keptlt("", 61502), 128, string.Empty);
        prvhil(11, dyfmpc.keptlt("", 62349), 64, string.Empty);
        prvhil(12, dyfmpc.keptlt("", 60689), 17, string.Empty);
        prvhil(13, dyfmpc.keptlt("", 61747), 64, string.Empty);
        prvhil(14, dyfmpc.keptlt("", 62754), 128, string.Empty);
        prvhil(15, dyfmpc.keptlt("", 63373), 64, string.Empty);
        prvhil(16, dyfmpc.keptlt("", 59313), 1, 0, 127, 0);
        prvhil(17, dyfmpc.keptlt("", 58030), 128, string.Empty);
        prvhil(18, dyfmpc.keptlt("", 61817), 128, string.Empty);
        prvhil(19, dyfmpc.keptlt("", 63412), 128, string.Empty);
        prvhil(20, dyfmpc.keptlt("", 58161), 128, string.Empty);
        prvhil(21, dyfmpc.keptlt("", 63254), 1, 0, 15, 0);
        prvhil(22, dyfmpc.keptlt("", 62692), 4, 0, uint.MaxValue, 0u);
        prvhil(23, dyfmpc.keptlt("", 58759), 13, string.Empty);
    }
}
