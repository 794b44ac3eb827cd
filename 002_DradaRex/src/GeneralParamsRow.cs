/// <summary>
/// Builds one row of the register's general-parameters table. The constructor hands the owner table
/// and row number to FrTableRow, then registers fields numbered 1 through 40. Each is one byte
/// wide, so the base creates a ByteField with the given range and default value. Examples are field
/// 1 with range 1–99 and default 1, field 10 with range 0–255 and default 10, and field 29 with
/// range 0–10 and default 5. Fields given a code can also be found through the string indexer, and
/// a later field with the same code replaces an earlier one. The two final calls add constant
/// fields that have no number and can be reached only by their code.
/// </summary>
class GeneralParamsRow : FrTableRow
{
	public GeneralParamsRow(ITableRowOwner fe, byte a) : base(fe, a)
	{
		INumericRowField firstParameter = prvhil(1, dyfmpc.keptlt("aetopqpmnw", 61946), 1, 1u, 99u, 1, dyfmpc.keptlt("atowxzspi", 63614));
		INumericRowField secondParameter = prvhil(2, dyfmpc.keptlt("lqrqxvv", 59125), 1, 0u, 1u, 1, dyfmpc.keptlt("wxu", 63044));
		prvhil(3, dyfmpc.keptlt("zoepnppstoa", 62216), 1, 0u, 1u, 0, dyfmpc.keptlt("", 61070));
		prvhil(4, dyfmpc.keptlt("ljteiinpju", 59710), 1, 0u, 1u, 0);
		prvhil(5, dyfmpc.keptlt("Noifnx", 58595), 1, 0u, 2u, 1);
		prvhil(6, dyfmpc.keptlt("nzsh", 57508), 1, 0u, 1u, 1, dyfmpc.keptlt("kjomip", 58710));
		prvhil(7, dyfmpc.keptlt("oizsfuq", 63486), 1, 0u, 2u, 1, dyfmpc.keptlt("johatz", 59509));
		prvhil(8, dyfmpc.keptlt("angxyzmn", 58657), 1, 0u, 1u, 0, dyfmpc.keptlt("hsjlxnpws", 59350));
		prvhil(9, dyfmpc.keptlt("oispw", 59424), 1, 0u, 1u, 0, dyfmpc.keptlt("yonwtasy", 61920));
		prvhil(10, dyfmpc.keptlt("hgcu", 60533), 1, 0u, 255u, 10, dyfmpc.keptlt("lofvyj", 57719));
		prvhil(11, dyfmpc.keptlt("Noyteyt", 58655), 1, 0u, 255u, 1, dyfmpc.keptlt("Nogtxri", 59633));
		prvhil(12, dyfmpc.keptlt("Notkyx", 61545), 1, 0u, 255u, 1, dyfmpc.keptlt("Nojwonujs", 63342));
		prvhil(13, dyfmpc.keptlt("hjfryuijvj", 57398), 1, 0u, 1u, 0);
		prvhil(14, dyfmpc.keptlt("Xpashj", 58368), 1, 0u, 1u, 0, dyfmpc.keptlt("jmbhty", 61646));
		prvhil(15, dyfmpc.keptlt("Xpetpn", 58630), 1, 0u, 1u, 0);
		prvhil(16, dyfmpc.keptlt("ZahmleWty", 61065), 1, 0u, 2u, 2);
		prvhil(17, dyfmpc.keptlt("Delefghegblv", 61503), 1, 0u, 1u, 1, dyfmpc.keptlt("Zch", 59031));
		prvhil(18, dyfmpc.keptlt("Ekeryji", 60782), 1, 0u, 1u, 0, dyfmpc.keptlt("ezpvfnt", 58181));
		prvhil(19, dyfmpc.keptlt("Hjnj", 57984), 1, 0u, 1u, 1, dyfmpc.keptlt("yulvjmx", 62817));
		prvhil(20, dyfmpc.keptlt("Hktj", 57994), 1, 0u, 1u, 1, dyfmpc.keptlt("", 62832));
		prvhil(21, dyfmpc.keptlt("fsyvyvo", 61081), 1, 0u, 1u, 0, dyfmpc.keptlt("uzsoto", 61549));
		prvhil(22, dyfmpc.keptlt("oitgei", 62303), 1, 0u, 1u, 0, dyfmpc.keptlt("gxfnkjvjs", 62927));
		prvhil(23, dyfmpc.keptlt("Nofusxk", 59398), 1, 0u, 1u, 0, dyfmpc.keptlt("oapvoz", 58269));
		prvhil(24, dyfmpc.keptlt("Mkzmolin", 61315), 1, 0u, 1u, 1);
		prvhil(25, dyfmpc.keptlt("fofryu", 62527), 1, 0u, 1u, 0);
		prvhil(26, dyfmpc.keptlt("like", 59461), 1, 0u, 1u, 0);
		prvhil(27, dyfmpc.keptlt("trrnxvvnk", 57679), 1, 0u, 99u, 0, dyfmpc.keptlt("oNXRGlxxh", 62042));
		prvhil(28, dyfmpc.keptlt("yqtyo", 61899), 1, 0u, 1u, 0);
		prvhil(29, dyfmpc.keptlt("Rgwukp", 61923), 1, 0u, 10u, 5);
		prvhil(30, dyfmpc.keptlt("pntb", 58721), 1, 0u, 1u, 1, dyfmpc.keptlt("", 62829));
		prvhil(31, dyfmpc.keptlt("oiefp", 63179), 1, 0u, 1u, 0);
		prvhil(32, dyfmpc.keptlt("zqrnuj", 62008), 1, 0u, 1u, 1);
		prvhil(33, dyfmpc.keptlt("xipccwu", 62647), 1, 0u, 1u, 0);
		prvhil(34, dyfmpc.keptlt("dsjkkw", 60324), 1, 0u, 3u, 2);
		prvhil(35, dyfmpc.keptlt("xjpjk", 62907), 1, 0u, 1u, 1);
		prvhil(36, dyfmpc.keptlt("fppfmj", 61006), 1, 0u, 1u, 1);
		prvhil(37, dyfmpc.keptlt("gjrrkt", 62541), 1, 0u, 2u, 1);
		prvhil(38, dyfmpc.keptlt("doyfron", 58861), 1, 0u, 1u, 1);
		prvhil(39, dyfmpc.keptlt("jskjnjr", 63272), 1, 0u, 1u, 0);
		prvhil(40, dyfmpc.keptlt("zaxm", 61445), 1, 0u, 1u, 1, dyfmpc.keptlt("lOkYoelR", 62085));
		prvhil(dyfmpc.keptlt("gsujtuIknu", 63410), 1, dyfmpc.keptlt("fipvftKfsli", 60379));
		prvhil(dyfmpc.keptlt("hjNLITKP{", 59241), 0, dyfmpc.keptlt("gsU_OGKY", 57612));
	}
}
