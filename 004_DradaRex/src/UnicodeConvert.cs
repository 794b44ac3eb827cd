using System;
using System.Linq;

public class UnicodeConvert
{
	public static string ToEan13(byte[] buffer)
	{
		var startIndex = 0;
		var length = buffer.Length;
		Array.Reverse(buffer, startIndex, length);
		var sum = Convert.ToInt64(BitConverter.ToString(buffer, 0, buffer.Length).Replace("-", string.Empty), 16);
		var number = sum.ToString().PadLeft(12, '0');
		var value = number;
		var luhn = 0;
		unchecked
		{
			for (var index = 1; index <= value.Length; index++)
			{
				var bytes = byte.Parse(string.Concat(value[index - 1], string.Empty));
				if (index % 2 != 0) luhn += bytes;
				else luhn += bytes * 3;
			}
		}
		var checksum = 0;
		while (true)
		{
			if ((luhn + checksum) % 10 == 0) break;
			checksum++;
		}
		value += checksum;
		return value;
	}

	public static byte[] ToEan13Bytes(byte[] buffer)
	{
		return ToEan13(buffer).Select(m => (byte)m).ToArray();
	}

}
