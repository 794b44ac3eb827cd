internal class SettingsTable : FrTableRow {
    public SettingsTable(ITableRowOwner owner, byte number) : base(owner, number) {
        prvhil((byte)1, dyfmpc.keptlt("", 61946), (byte)1, 1u, 99u, (byte)1, dyfmpc.keptlt("", 63614));
        prvhil((byte)2, dyfmpc.keptlt("", 59125), (byte)1, 0u, 1u, (byte)1, dyfmpc.keptlt("", 63044));
        prvhil((byte)3, dyfmpc.keptlt("", 62216), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 61070));
        prvhil((byte)4, dyfmpc.keptlt("", 59710), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)5, dyfmpc.keptlt("", 58595), (byte)1, 0u, 2u, (byte)1);
        prvhil((byte)6, dyfmpc.keptlt("", 57508), (byte)1, 0u, 1u, (byte)1, dyfmpc.keptlt("", 58710));
        prvhil((byte)7, dyfmpc.keptlt("", 63486), (byte)1, 0u, 2u, (byte)1, dyfmpc.keptlt("", 59509));
        prvhil((byte)8, dyfmpc.keptlt("", 58657), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 59350));
        prvhil((byte)9, dyfmpc.keptlt("", 59424), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 61920));
        prvhil((byte)10, dyfmpc.keptlt("", 60533), (byte)1, 0u, 255u, (byte)10, dyfmpc.keptlt("", 57719));
        prvhil((byte)11, dyfmpc.keptlt("", 58655), (byte)1, 0u, 255u, (byte)1, dyfmpc.keptlt("", 59633));
        prvhil((byte)12, dyfmpc.keptlt("", 61545), (byte)1, 0u, 255u, (byte)1, dyfmpc.keptlt("", 63342));
        prvhil((byte)13, dyfmpc.keptlt("", 57398), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)14, dyfmpc.keptlt("", 58368), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 61646));
        prvhil((byte)15, dyfmpc.keptlt("", 58630), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)16, dyfmpc.keptlt("", 61065), (byte)1, 0u, 2u, (byte)2);
        prvhil((byte)17, dyfmpc.keptlt("", 61503), (byte)1, 0u, 1u, (byte)1, dyfmpc.keptlt("", 59031));
        prvhil((byte)18, dyfmpc.keptlt("", 60782), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 58181));
        prvhil((byte)19, dyfmpc.keptlt("", 57984), (byte)1, 0u, 1u, (byte)1, dyfmpc.keptlt("", 62817));
        prvhil((byte)20, dyfmpc.keptlt("", 57994), (byte)1, 0u, 1u, (byte)1, dyfmpc.keptlt("", 62832));
        prvhil((byte)21, dyfmpc.keptlt("", 61081), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 61549));
        prvhil((byte)22, dyfmpc.keptlt("", 62303), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 62927));
        prvhil((byte)23, dyfmpc.keptlt("", 59398), (byte)1, 0u, 1u, (byte)0, dyfmpc.keptlt("", 58269));
        prvhil((byte)24, dyfmpc.keptlt("", 61315), (byte)1, 0u, 1u, (byte)1);
        prvhil((byte)25, dyfmpc.keptlt("", 62527), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)26, dyfmpc.keptlt("", 59461), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)27, dyfmpc.keptlt("", 57679), (byte)1, 0u, 99u, (byte)0, dyfmpc.keptlt("", 62042));
        prvhil((byte)28, dyfmpc.keptlt("", 61899), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)29, dyfmpc.keptlt("", 61923), (byte)1, 0u, 10u, (byte)5);
        prvhil((byte)30, dyfmpc.keptlt("", 58721), (byte)1, 0u, 1u, (byte)1, dyfmpc.keptlt("", 62829));
        prvhil((byte)31, dyfmpc.keptlt("", 63179), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)32, dyfmpc.keptlt("", 62008), (byte)1, 0u, 1u, (byte)1);
        prvhil((byte)33, dyfmpc.keptlt("", 62647), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)34, dyfmpc.keptlt("", 60324), (byte)1, 0u, 3u, (byte)2);
        prvhil((byte)35, dyfmpc.keptlt("", 62907), (byte)1, 0u, 1u, (byte)1);
        prvhil((byte)36, dyfmpc.keptlt("", 61006), (byte)1, 0u, 1u, (byte)1);
        prvhil((byte)37, dyfmpc.keptlt("", 58861), (byte)1, 0u, 1u, (byte)1);
        prvhil((byte)38, dyfmpc.keptlt("", 63272), (byte)1, 0u, 1u, (byte)0);
        prvhil((byte)39, dyfmpc.keptlt("", 61445), (byte)1, 0u, 1u, (byte)1, dyfmpc.keptlt("", 62085));
        prvhil(dyfmpc.keptlt("", 63410), (byte)1, dyfmpc.keptlt("", 60379));
        prvhil(dyfmpc.keptlt("", 59241), (byte)0, dyfmpc.keptlt("", 57612));
    }
}
