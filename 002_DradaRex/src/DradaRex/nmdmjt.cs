using System.Text;

namespace DradaRex
{
    /// <summary>Строки в данных кадра ФР</summary>
    internal static class nmdmjt
    {
        /// <summary>Строки текста одной строкой (<see cref="PrintModule.TextHelper.Normalize"/>)</summary>
        public static string JoinTextLines(string text)
        {
            return PrintModule.TextHelper.Normalize(text);
        }

        /// <summary>Сумма из текста: запятая или точка — десятичный разделитель; не число — 0</summary>
        public static decimal edirin(string text)
        {
            decimal value;
            return decimal.TryParse((text ?? string.Empty).Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>Байты строки в кодировке</summary>
        public static byte[] edirin(string text, Encoding encoding)
        {
            return encoding.GetBytes(text ?? string.Empty);
        }
    }
}
