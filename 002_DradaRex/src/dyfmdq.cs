using DradaRex.Constants;

internal class dyfmdq : FrTableRow
{
    public dyfmdq(ITableRowOwner owner, byte tableNumber) : base(owner, tableNumber)
    {
        prvhil(1, dyfmpc.keptlt("", 62716), 1, 0, 255, 0);
        prvhil(2, dyfmpc.keptlt("", 63189), 1, 0, 255, 0);
        prvhil(3, dyfmpc.keptlt("", 60304), 1, 0, 255, 0);
        prvhil(4, dyfmpc.keptlt("", 63305), 1, 0, 255, 0);
        prvhil(5, dyfmpc.keptlt("", 58822), 1, 0, 255, 0);
        prvhil(6, dyfmpc.keptlt("", 63380), 1, 0, 255, 0);
        prvhil(7, dyfmpc.keptlt("", 57770), 1, 0, 255, 0);
        prvhil(8, dyfmpc.keptlt("", 58164), 1, 0, 255, 0);
        prvhil(9, dyfmpc.keptlt("", 60442), 1, 0, 255, 0);
        prvhil(10, dyfmpc.keptlt("", 58913), 1, 0, 255, 0);
        prvhil(11, dyfmpc.keptlt("", 62422), 1, 0, 255, 0);
        prvhil(12, dyfmpc.keptlt("", 61979), 1, 0, 255, 0);
        prvhil(13, dyfmpc.keptlt("", 58061), 1, 0, 255, 0);
        prvhil(14, dyfmpc.keptlt("", 57811), 1, 0, 255, 0);
        prvhil(15, dyfmpc.keptlt("", 57536), 1, 0, 255, 0);
        prvhil(16, dyfmpc.keptlt("", 59111), 1, 0, 255, 0);
        prvhil(17, dyfmpc.keptlt("", 59413), 1, 0, 255, 0);
        prvhil(18, dyfmpc.keptlt("", 57977), 1, 0, 255, 0);
        prvhil(19, dyfmpc.keptlt("", 61383), 1, 0, 1, 0);
        prvhil(20, dyfmpc.keptlt("", 60334), 1, 0, 255, 0);
        prvhil(21, dyfmpc.keptlt("", 60107), 1, 0, 255, 0);
        prvhil(22, dyfmpc.keptlt("", 58539), 1, 0, 255, 0);
        prvhil(23, dyfmpc.keptlt("", 62716), 1, 0, 255, 0);
        prvhil(24, dyfmpc.keptlt("", 60483), 2, 1, 65535, 1u);
    }
}
