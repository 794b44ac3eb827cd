using System.Collections.Generic;

namespace DradaRex.PrintModule.Devices {
	public sealed class ZebraModel {
		static readonly Dictionary<byte, ZebraModel> _values = new Dictionary<byte, ZebraModel>();

		private readonly byte __id;
		private readonly string __name;

		private ZebraModel(byte id, string name) {
			__id = id;
			__name = name;

			_values.Add(this.Id, this);
		}

		public byte Id { get { return __id; } }
		public string Name { get { return __name; } }

		public static IEnumerable<ZebraModel> Values { get { return _values.Values; } }

		public static ZebraModel Get(byte id) {
			if (!_values.ContainsKey(id)) return null;

			return _values[id];
		}

		public override string ToString() { return Strings.GetString("ZebraModelDisplay", this.Id, this.Name); }



		public static ZebraModel QL_220 = new ZebraModel(0x00, "QL-220");
		public static ZebraModel QL_220_Plus = new ZebraModel(0x11, "QL-220 Plus");
		public static ZebraModel QL_320 = new ZebraModel(0x13, "QL-320");
		public static ZebraModel RW_220 = new ZebraModel(0x15, "RW-220");
		public static ZebraModel SP_1sms = new ZebraModel(0x16, "4in RFID 600dpi");
		public static ZebraModel QL_320_Plus = new ZebraModel(0x22, "QL-320 Plus");
		public static ZebraModel ZQ_110 = new ZebraModel(0x33, "ZQ-110");
		public static ZebraModel ZQ_110_Plus = new ZebraModel(0x35, "ZQ-110 Plus");
		public static ZebraModel ZQ_110_Plus_Sample = new ZebraModel(0x36, "ZQ-110 Plus Sample");
		public static ZebraModel ZQ_120 = new ZebraModel(0x37, "ZQ-120");
		public static ZebraModel ZQ_120_Plus = new ZebraModel(0x39, "ZQ-120 Plus");
		public static ZebraModel Model_45 = new ZebraModel(0x45, "Model 0x45");
		public static ZebraModel KR403 = new ZebraModel(0x46, "KR403");
		public static ZebraModel Model_4A = new ZebraModel(0x4A, "Model 0x4A");
		public static ZebraModel Model_4E = new ZebraModel(0x4E, "Model 0x4E");
		public static ZebraModel Model_4F = new ZebraModel(0x4F, "Model 0x4F");
		public static ZebraModel Model_4D = new ZebraModel(0x4D, "Model 0x4D");
		public static ZebraModel TC8000 = new ZebraModel(0x50, "TC8000");
		public static ZebraModel Model_56 = new ZebraModel(0x56, "Model 0x56");
		public static ZebraModel Model_58 = new ZebraModel(0x58, "Model 0x58");
		public static ZebraModel P11 = new ZebraModel(0x5D, "P11");
		public static ZebraModel ZQ630V_LAN_WN = new ZebraModel(0x5E, "ZQ630-V LAN-WN");
		public static ZebraModel ZQ520V_LAN_WN = new ZebraModel(0x5F, "ZQ520V LAN-WN");
		public static ZebraModel Model_61 = new ZebraModel(0x61, "Model 0x61");
		public static ZebraModel Model_65 = new ZebraModel(0x65, "Model 0x65");
		public static ZebraModel Model_66 = new ZebraModel(0x66, "Model 0x66");
		public static ZebraModel QL420_WN = new ZebraModel(0x68, "QL420-WN");
		public static ZebraModel Model_69 = new ZebraModel(0x69, "Model 0x69");
		public static ZebraModel Model_6B = new ZebraModel(0x6B, "Model 0x6B");
		public static ZebraModel ZQ630RR_NFC = new ZebraModel(0x6D, "ZQ630RR NFC");
		public static ZebraModel ZQ630RR_RFID = new ZebraModel(0x6E, "ZQ630RR RFID");
		public static ZebraModel Model_71 = new ZebraModel(0x71, "Model 0x71");
		public static ZebraModel Model_72 = new ZebraModel(0x72, "Model 0x72");
		public static ZebraModel QL420_Plus = new ZebraModel(0x73, "QL420 Plus");
		public static ZebraModel QLn420 = new ZebraModel(0x74, "QLn420");
		public static ZebraModel Model_75 = new ZebraModel(0x75, "Model 0x75");
		public static ZebraModel Model_76 = new ZebraModel(0x76, "Model 0x76");
		public static ZebraModel Model_77 = new ZebraModel(0x77, "Model 0x77");
		public static ZebraModel Model_7A = new ZebraModel(0x7A, "Model 0x7A");
		public static ZebraModel Model_7B = new ZebraModel(0x7B, "Model 0x7B");
		public static ZebraModel ZQ510R_RFID_READ_WN = new ZebraModel(0x7E, "ZQ510R RFID READ WN");
		public static ZebraModel ZD410_203dpi = new ZebraModel(0x8E, "ZD410 (203dpi)");
		public static ZebraModel Model_C0 = new ZebraModel(0xC0, "Model 0xC0");
		public static ZebraModel QL_620_Plus = new ZebraModel(0xC2, "QL-620 Plus");
		public static ZebraModel ZD500 = new ZebraModel(0xC7, "ZD500");
		public static ZebraModel Check_Printer = new ZebraModel(0xFF, "Check Printer");
		public static ZebraModel RW_320 = new ZebraModel(0x01, "RW-320");
		public static ZebraModel QL_320_NFC = new ZebraModel(0x02, "QL-320 NFC");
		public static ZebraModel QL_320_Plus_NFC = new ZebraModel(0x03, "QL-320 Plus NFC");
		public static ZebraModel CL_4NX = new ZebraModel(0x04, "CL-4NX");
		public static ZebraModel CL_6NX = new ZebraModel(0x05, "CL-6NX");
		public static ZebraModel KR_200 = new ZebraModel(0x06, "KR-200");
		public static ZebraModel iMZ220 = new ZebraModel(0x07, "iMZ220");
		public static ZebraModel QL_220_NFC = new ZebraModel(0x08, "QL-220 NFC");
		public static ZebraModel QL_220_Plus_NFC = new ZebraModel(0x09, "QL-220 Plus NFC");
		public static ZebraModel iMZ320 = new ZebraModel(0x0A, "iMZ320");
		public static ZebraModel QLn220_NFC = new ZebraModel(0x0B, "QLn220 NFC");
		public static ZebraModel EQ_830 = new ZebraModel(0x12, "EQ-830");
		public static ZebraModel ZQ_600_WN = new ZebraModel(0x14, "ZQ600 WN");
		public static ZebraModel ZQ_210 = new ZebraModel(0x17, "ZQ-210");
		public static ZebraModel ZQ_210_Plus = new ZebraModel(0x18, "ZQ-210 Plus");
		public static ZebraModel ZQ300_WN_PrePeel_and_Cut1 = new ZebraModel(0x19, "ZQ300 WN (PrePeel & Cut1)");
		public static ZebraModel ZQ_220_NFC = new ZebraModel(0x1A, "ZQ-220 NFC");
		public static ZebraModel ZQ_220_Plus_NFC = new ZebraModel(0x1B, "ZQ-220 Plus NFC");
		public static ZebraModel ZQ610_WN = new ZebraModel(0x1C, "ZQ610 WN");
		public static ZebraModel ZQ_320_NFC = new ZebraModel(0x1D, "ZQ-320 NFC");
		public static ZebraModel ZQ_510 = new ZebraModel(0x1F, "ZQ-510");
		public static ZebraModel ZQ_520 = new ZebraModel(0x20, "ZQ-520");
		public static ZebraModel ZQ_220_RFID = new ZebraModel(0x21, "ZQ-220 RFID");
		public static ZebraModel ZQ_320_RFID = new ZebraModel(0x23, "ZQ-320 RFID");
		public static ZebraModel ZQ_510_RFID = new ZebraModel(0x24, "ZQ-510 RFID");
		public static ZebraModel ZQ_520_RFID = new ZebraModel(0x25, "ZQ-520 RFID");
		public static ZebraModel Model_38 = new ZebraModel(0x38, "Model 0x38");
		public static ZebraModel Model_3A = new ZebraModel(0x3A, "Model 0x3A");
		public static ZebraModel ET2 = new ZebraModel(0x3C, "ET2");
		public static ZebraModel QLN220_Non_Syl_WN = new ZebraModel(0x3E, "QLN220-Non-Syl WN");
		public static ZebraModel QLN320_Non_Syl_WN = new ZebraModel(0x3F, "QLN320-Non-Syl WN");
		public static ZebraModel Model_40 = new ZebraModel(0x40, "Model 0x40");
		public static ZebraModel Model_41 = new ZebraModel(0x41, "Model 0x41");
		public static ZebraModel Model_42 = new ZebraModel(0x42, "Model 0x42");
		public static ZebraModel Model_43 = new ZebraModel(0x43, "Model 0x43");
		public static ZebraModel Model_44 = new ZebraModel(0x44, "Model 0x44");
		public static ZebraModel Model_47 = new ZebraModel(0x47, "Model 0x47");
		public static ZebraModel Model_48 = new ZebraModel(0x48, "Model 0x48");
		public static ZebraModel Model_4B = new ZebraModel(0x4B, "Model 0x4B");
		public static ZebraModel Model_4C = new ZebraModel(0x4C, "Model 0x4C");
		public static ZebraModel iGT800 = new ZebraModel(0x51, "iGT800");
		public static ZebraModel TCxxx = new ZebraModel(0x52, "TCxxx");
		public static ZebraModel iGT420_WN = new ZebraModel(0x53, "iGT420 WN");
		public static ZebraModel Model_54 = new ZebraModel(0x54, "Model 0x54");
		public static ZebraModel Model_57 = new ZebraModel(0x57, "Model 0x57");
		public static ZebraModel Model_59 = new ZebraModel(0x59, "Model 0x59");
		public static ZebraModel Model_5B = new ZebraModel(0x5B, "Model 0x5B");
		public static ZebraModel Model_5C = new ZebraModel(0x5C, "Model 0x5C");
		public static ZebraModel ZQ510V_LAN_WN = new ZebraModel(0x60, "ZQ510V LAN-WN");
		public static ZebraModel Model_62 = new ZebraModel(0x62, "Model 0x62");
		public static ZebraModel ZQ630R_NFC = new ZebraModel(0x63, "ZQ630R NFC");
		public static ZebraModel ZQ630R_RFID = new ZebraModel(0x64, "ZQ630R RFID");
		public static ZebraModel Model_67 = new ZebraModel(0x67, "Model 0x67");
		public static ZebraModel Model_6A = new ZebraModel(0x6A, "Model 0x6A");
		public static ZebraModel Model_6C = new ZebraModel(0x6C, "Model 0x6C");
		public static ZebraModel ZQ520R = new ZebraModel(0x6F, "ZQ520R");
		public static ZebraModel ZQ520RR = new ZebraModel(0x70, "ZQ520RR");
		public static ZebraModel LP2824_Z_Plus = new ZebraModel(0x78, "LP2824-Z+");
		public static ZebraModel Model_79 = new ZebraModel(0x79, "Model 0x79");
		public static ZebraModel Model_7C = new ZebraModel(0x7C, "Model 0x7C");
		public static ZebraModel Model_7D = new ZebraModel(0x7D, "Model 0x7D");
		public static ZebraModel Model_7F = new ZebraModel(0x7F, "Model 0x7F");
		public static ZebraModel Model_80 = new ZebraModel(0x80, "Model 0x67");
		public static ZebraModel Model_81 = new ZebraModel(0x81, "Model 0x67");
		public static ZebraModel Model_82 = new ZebraModel(0x82, "Model 0x67");
		public static ZebraModel Model_83 = new ZebraModel(0x83, "Model 0x67");
		public static ZebraModel Model_84 = new ZebraModel(0x84, "Model 0x84");
		public static ZebraModel Model_85 = new ZebraModel(0x85, "Model 0x85");
		public static ZebraModel Model_86 = new ZebraModel(0x86, "Model 0x86");
		public static ZebraModel Model_87 = new ZebraModel(0x87, "Model 0x87");
		public static ZebraModel Model_88 = new ZebraModel(0x88, "Model 0x88");
		public static ZebraModel Model_89 = new ZebraModel(0x89, "Model 0x89");
		public static ZebraModel Model_8A = new ZebraModel(0x8A, "Model 0x8A");
		public static ZebraModel PT_220_Plus = new ZebraModel(0x8B, "PT-220 Plus");
		public static ZebraModel Model_8C = new ZebraModel(0x8C, "Model 0x8C");
		public static ZebraModel PT_320_Plus = new ZebraModel(0x8D, "PT-320 Plus");
		public static ZebraModel Model_8F = new ZebraModel(0x8F, "Model 0x8F");
		public static ZebraModel Model_90 = new ZebraModel(0x90, "Model 0x90");
		public static ZebraModel Model_91 = new ZebraModel(0x91, "Model 0x91");
		public static ZebraModel Model_92 = new ZebraModel(0x92, "Model 0x92");
		public static ZebraModel Model_93 = new ZebraModel(0x93, "Model 0x93");
		public static ZebraModel Model_A0 = new ZebraModel(0xA0, "Model 0xA0");
		public static ZebraModel Model_A1 = new ZebraModel(0xA1, "Model 0xA1");
		public static ZebraModel Model_A2 = new ZebraModel(0xA2, "Model 0xA2");
		public static ZebraModel Model_A3 = new ZebraModel(0xA3, "Model 0xA3");
		public static ZebraModel Model_A4 = new ZebraModel(0xA4, "Model 0x42");
		public static ZebraModel Model_A5 = new ZebraModel(0xA5, "Model 0xA5");
		public static ZebraModel Model_A6 = new ZebraModel(0xA6, "Model 0xA6");
		public static ZebraModel Model_A7 = new ZebraModel(0xA7, "Model 0xA7");
		public static ZebraModel Model_A8 = new ZebraModel(0xA8, "Model 0xA8");
		public static ZebraModel Model_A9 = new ZebraModel(0xA9, "Model 0xA9");
		public static ZebraModel Model_AA = new ZebraModel(0xAA, "Model 0xAA");
		public static ZebraModel Model_B0 = new ZebraModel(0xB0, "Model 0xB0");
		public static ZebraModel Model_B1 = new ZebraModel(0xB1, "Model 0xB1");
		public static ZebraModel Model_B2 = new ZebraModel(0xB2, "Model 0xB2");
		public static ZebraModel Model_C1 = new ZebraModel(0xC1, "Model 0xC1");
		public static ZebraModel Model_C3 = new ZebraModel(0xC3, "Model 0xC3");
		public static ZebraModel Model_C4 = new ZebraModel(0xC4, "Model 0xC4");
		public static ZebraModel Model_C8 = new ZebraModel(0xC8, "Model 0xC8");
	}
}
