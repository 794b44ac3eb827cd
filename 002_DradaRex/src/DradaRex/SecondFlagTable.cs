namespace DradaRex {
	namespace PrintModule {

		namespace Tables {
			using System.Xml.Serialization;

			internal class SecondFlagTable : ColumnTable {
				public SecondFlagTable( DeviceTableSet owner, byte number ) : base(owner, number) {
					AddColumn((byte)1, ProtectedStrings.Get("", 60560), (byte)1);
					AddColumn((byte)2, ProtectedStrings.Get("", 62952), (byte)1);
					AddColumn(3, ProtectedStrings.Get("", 63704), 1);
					AddColumn(4, ProtectedStrings.Get("", 58345), 1);
					AddColumn(5, ProtectedStrings.Get("", 63663), 1);
					AddColumn(6, ProtectedStrings.Get("", 62238), 1);
					AddColumn(7, ProtectedStrings.Get("", 62519), 1);
					AddColumn(8, ProtectedStrings.Get("", 57807), 1);
					AddColumn(9, ProtectedStrings.Get("", 60110), 1);
					AddColumn(10, ProtectedStrings.Get("", 58099), 1);
					AddColumn(11, ProtectedStrings.Get("", 61302), 1);
					AddColumn(12, ProtectedStrings.Get("", 62962), 1);
					AddColumn(13, ProtectedStrings.Get("", 62520), 1);
					AddColumn(14, ProtectedStrings.Get("", 57536), 1);
					AddColumn(15, ProtectedStrings.Get("", 59440), 1);
					AddColumn(16, ProtectedStrings.Get("", 60753), 1);
					AddColumn(17, ProtectedStrings.Get("", 63378), 2);
					AddColumn(18, ProtectedStrings.Get("", 60295), 1);
					AddColumn(19, ProtectedStrings.Get("", 61275), 1);
					AddColumn(20, ProtectedStrings.Get("", 62106), 1);
					AddColumn(21, ProtectedStrings.Get("", 58229), 1);
					AddColumn(22, ProtectedStrings.Get("", 63160), 1);
					AddColumn(23, ProtectedStrings.Get("", 62130), 1);
					AddColumn(24, ProtectedStrings.Get("", 60902), 1);
					AddColumn(25, ProtectedStrings.Get("", 58461), 1);
					AddColumn(26, ProtectedStrings.Get("", 63423), 1);
					AddColumn(27, ProtectedStrings.Get("", 59540), 1);
					AddColumn(28, ProtectedStrings.Get("", 57875), 1);
					AddColumn(29, ProtectedStrings.Get("", 60239), 1);
					AddColumn(30, ProtectedStrings.Get("", 63486), 1);
					AddColumn(31, ProtectedStrings.Get("", 58389), 1);

				}

			}

		}

	}

}
