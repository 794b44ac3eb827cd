namespace DradaRex {
	namespace PrintModule {

		namespace Tables {
			using System.Xml.Serialization;

			internal class CounterSettingsTable : FieldTable {
				public CounterSettingsTable( DeviceTableSet owner, byte number ) : base(owner, number) {
					AddField((byte)1, ProtectedStrings.Get("", 62430), (byte)1, 0U, 255U, (byte)254);
					AddField((byte)2, ProtectedStrings.Get("", 58685), (byte)4, 0U, 4294967295U, 0U);
					AddField((byte)3, ProtectedStrings.Get("", 57531), (byte)4, 0U, 4294967295U, 0U);
					AddField((byte)4, ProtectedStrings.Get("", 62323), (byte)4, 0U, 4294967295U, 0U);
					AddField((byte)5, ProtectedStrings.Get("", 61933), (byte)4, 0U, 4294967295U, 0U);
					AddField((byte)6, ProtectedStrings.Get("", 61081), (byte)4, 0U, 4294967295U, 0U);

				}

			}

		}

	}

}
