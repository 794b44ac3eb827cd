namespace DradaRex {
	namespace PrintModule {

		namespace Tables {
			using System.Xml.Serialization;

			internal class OptionsTable : FieldTable {
				public OptionsTable( DeviceTableSet owner, byte number ) : base(owner, number) {
					AddField((byte)1, ProtectedStrings.Get("", 59962), (byte)1, 0U, 1U, (byte)0);
					AddField((byte)2, ProtectedStrings.Get("", 60795), (byte)1, 0U, 1U, (byte)0);

				}

			}

		}

	}

}
