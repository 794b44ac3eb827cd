using System.Text;

namespace DradaRex
{
    /// <summary>Строки в данных кадра ФР</summary>
    internal static class nmdmjt
    {
        /// <summary>Байты строки в кодировке</summary>
        public static byte[] edirin(string text, Encoding encoding)
        {
            return encoding.GetBytes(text ?? string.Empty);
        }
    }
}
