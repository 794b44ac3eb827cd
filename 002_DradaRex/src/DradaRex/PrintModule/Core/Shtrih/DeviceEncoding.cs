using System.Text;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Кодировка текста в кадрах ФР (Windows-1251).
    /// </summary>
    internal static class DeviceEncoding
    {
        private static readonly Encoding Encoding = Encoding.GetEncoding(1251);

        /// <summary>Текст из кадра без дополняющих нулей и пробелов</summary>
        public static string Decode(byte[] bytes)
        {
            return Encoding.GetString(bytes).TrimEnd('\0', ' ');
        }
    }
}
