namespace DradaRex {
	namespace PrintModule {

		namespace Tables {
			using System.Xml.Serialization;

			internal class GeneralSettingsTable : FieldTable {
				public GeneralSettingsTable( DeviceTableSet owner, byte number ) : base(owner, number) {
					AddField((byte)1, ProtectedStrings.Get("", 59310), (byte)1, 0U, 2U, (byte)1);
					AddField((byte)2, ProtectedStrings.Get("", 58202), (byte)1, 0U, 1U, (byte)0);
					AddField((byte)3, ProtectedStrings.Get("", 60077), (byte)2, 10U, 65535U, 650U);
					AddField((byte)4, ProtectedStrings.Get("", 63477), (byte)2, 10U, 65535U, 120U);
					AddField((byte)5, ProtectedStrings.Get("", 61135), (byte)1, 0U, 1U, (byte)0);
					AddField((byte)6, ProtectedStrings.Get("", 60648), (byte)1, 0U, 1U, (byte)0);
					AddField((byte)7, ProtectedStrings.Get("", 60302), (byte)1, 0U, 1U, (byte)0);
					AddField((byte)8, ProtectedStrings.Get("", 61581), (byte)1, 0U, 1U, (byte)0);
					AddField((byte)9, ProtectedStrings.Get("", 57709), (byte)64, string.Empty);
					AddField((byte)10, ProtectedStrings.Get("", 60411), (byte)64, string.Empty);
					AddField((byte)11, ProtectedStrings.Get("", 63313), (byte)32, string.Empty);
					AddField((byte)12, ProtectedStrings.Get("", 63712), (byte)1, 0U, 1U, (byte)0);
					AddField((byte)13, ProtectedStrings.Get("", 58551), (byte)64, string.Empty);
					AddField((byte)14, ProtectedStrings.Get("", 61473), (byte)2, 1U, 65535U, 1U);
					AddField((byte)15, ProtectedStrings.Get("", 63005), (byte)128, string.Empty);
					AddField((byte)16, ProtectedStrings.Get("", 61629), (byte)128, string.Empty);
					AddField((byte)17, ProtectedStrings.Get("", 59860), (byte)32, string.Empty);
					AddField((byte)18, ProtectedStrings.Get("", 57832), (byte)120, string.Empty);
					AddField((byte)19, ProtectedStrings.Get("", 60250), (byte)4, string.Empty);

				}

			}

		}

	}

}
