internal static class CPOSPrinterMessages
{
	public static string ToMessage(this Printing.Protocol.PrinterError error)
	{
		return string.Format(Printing.Text.StringStore.Get("", 58516), error.Code, error.Details, DescribeCode(error.Code));
	}

	private static string DescribeCode(byte code)
	{
		switch (code)
		{
		case 0:
			return Printing.Text.StringStore.Get("", 63205);
		case 1:
			return Printing.Text.StringStore.Get("", 60247);
		case 2:
			return Printing.Text.StringStore.Get("", 57529);
		case 3:
			return Printing.Text.StringStore.Get("", 62483);
		case 4:
			return Printing.Text.StringStore.Get("", 62647);
		case 5:
			return Printing.Text.StringStore.Get("", 62505);
		case 6:
			return Printing.Text.StringStore.Get("", 62513);
		case 7:
			return Printing.Text.StringStore.Get("", 63642);
		case 8:
			return Printing.Text.StringStore.Get("", 58423);
		case 9:
			return Printing.Text.StringStore.Get("", 60900);
		case 10:
			return Printing.Text.StringStore.Get("", 59333);
		case 11:
			return Printing.Text.StringStore.Get("", 61879);
		case 12:
			return Printing.Text.StringStore.Get("", 58147);
		case 13:
			return Printing.Text.StringStore.Get("", 59869);
		case 14:
			return Printing.Text.StringStore.Get("", 60068);
		case 15:
			return Printing.Text.StringStore.Get("", 57502);
		case 16:
			return Printing.Text.StringStore.Get("", 61655);
		case 17:
			return Printing.Text.StringStore.Get("", 58705);
		case 18:
			return Printing.Text.StringStore.Get("", 59127);
		case 19:
			return Printing.Text.StringStore.Get("", 61346);
		case 20:
			return Printing.Text.StringStore.Get("", 63023);
		case 21:
			return Printing.Text.StringStore.Get("", 59482);
		case 22:
			return Printing.Text.StringStore.Get("", 60615);
		case 23:
			return Printing.Text.StringStore.Get("", 57495);
		case 24:
			return Printing.Text.StringStore.Get("", 58331);
		case 25:
			return Printing.Text.StringStore.Get("", 59940);
		case 26:
			return Printing.Text.StringStore.Get("", 57509);
		case 28:
			return Printing.Text.StringStore.Get("", 58651);
		case 29:
			return Printing.Text.StringStore.Get("", 61838);
		case 30:
			return Printing.Text.StringStore.Get("", 57614);
		case 31:
			return Printing.Text.StringStore.Get("", 59210);
		case 32:
			return Printing.Text.StringStore.Get("", 63244);
		case 33:
			return Printing.Text.StringStore.Get("", 63553);
		case 34:
			return Printing.Text.StringStore.Get("", 58665);
		case 35:
			return Printing.Text.StringStore.Get("", 58931);
		case 36:
			return Printing.Text.StringStore.Get("", 58120);
		case 37:
			return Printing.Text.StringStore.Get("", 60973);
		case 38:
			return Printing.Text.StringStore.Get("", 58431);
		case 39:
			return Printing.Text.StringStore.Get("", 60742);
		case 40:
			return Printing.Text.StringStore.Get("", 57982);
		case 41:
			return Printing.Text.StringStore.Get("", 60667);
		case 43:
			return Printing.Text.StringStore.Get("", 62235);
		case 44:
			return Printing.Text.StringStore.Get("", 61585);
		case 45:
			return Printing.Text.StringStore.Get("", 58006);
		case 46:
			return Printing.Text.StringStore.Get("", 63181);
		case 47:
			return Printing.Text.StringStore.Get("", 59005);
		case 50:
			return Printing.Text.StringStore.Get("", 61910);
		case 52:
			return Printing.Text.StringStore.Get("", 57470);
		case 80:
			return Printing.Text.StringStore.Get("", 62870);
		case 81:
			return Printing.Text.StringStore.Get("", 59505);
		case 82:
			return Printing.Text.StringStore.Get("", 62613);
		case 96:
			return Printing.Text.StringStore.Get("", 60266);
		case 97:
			return Printing.Text.StringStore.Get("", 62952);
		case 98:
			return Printing.Text.StringStore.Get("", 61985);
		case 99:
			return Printing.Text.StringStore.Get("", 58199);
		case 100:
			return Printing.Text.StringStore.Get("", 58378);
		case 101:
			return Printing.Text.StringStore.Get("", 63081);
		case 112:
			return Printing.Text.StringStore.Get("", 63339);
		case 113:
			return Printing.Text.StringStore.Get("", 59419);
		case 114:
			return Printing.Text.StringStore.Get("", 62790);
		case 115:
			return Printing.Text.StringStore.Get("", 60061);
		case 116:
			return Printing.Text.StringStore.Get("", 58840);
		case 117:
			return Printing.Text.StringStore.Get("", 59131);
		case 118:
			return Printing.Text.StringStore.Get("", 62102);
		case 119:
			return Printing.Text.StringStore.Get("", 62139);
		case 120:
			return Printing.Text.StringStore.Get("", 62897);
		case 121:
			return Printing.Text.StringStore.Get("", 58161);
		case 128:
			return Printing.Text.StringStore.Get("", 60756);
		case 129:
			return Printing.Text.StringStore.Get("", 60483);
		case 130:
			return Printing.Text.StringStore.Get("", 62105);
		case 132:
			return Printing.Text.StringStore.Get("", 60168);
		case 133:
			return Printing.Text.StringStore.Get("", 63098);
		case 134:
			return Printing.Text.StringStore.Get("", 62706);
		case 135:
			return Printing.Text.StringStore.Get("", 62165);
		case 144:
			return Printing.Text.StringStore.Get("", 58074);
		default:
			return Printing.Text.StringStore.Get("", 61862);
		}
	}
}
