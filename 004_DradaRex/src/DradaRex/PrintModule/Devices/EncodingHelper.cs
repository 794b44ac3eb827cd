/*
 * Lists which code pages from a fixed set of single-byte code pages this machine can supply as
 * encodings, with each one's display and web name. It also exposes serial-port settings validation
 * under an extension name. GetBaseCodePages is reached through the shared Instance and keeps no
 * state, so each call builds a new list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Однобайтовые кодовые страницы, которые могут печатать принтеры.</summary>
    internal sealed class EncodingHelper
    {
        /// <summary>
        /// The order of this array is the order of the returned list.
        /// </summary>
        private static readonly int[] BaseCodePages = { 437, 850, 852, 857, 858, 860, 862, 863, 864, 865, 866, 1250, 1251, 1252, 1253, 1254, 1255, 1256, 1257, 1258 };

        public static EncodingHelper Instance { get; } = new EncodingHelper();

        public sealed class CodePageInfo
        {
            public int CodePage { get; set; }
            public string DisplayName { get; set; }
            public string WebName { get; set; }
        }

        /// <summary>Кодовые страницы из списка, которые есть на этой машине.</summary>
        public IEnumerable<CodePageInfo> GetBaseCodePages()
        {
            var result = new List<CodePageInfo>();
            foreach (var codePage in BaseCodePages)
            {
                // A code page whose encoding cannot be obtained throws here and is skipped
                // silently. The result can therefore be shorter than the array, or empty.
                try
                {
                    var encoding = Encoding.GetEncoding(codePage);
                    result.Add(new CodePageInfo { CodePage = codePage, DisplayName = encoding.EncodingName, WebName = encoding.WebName });
                }
                catch (System.Exception)
                {
                }
            }
            return result;
        }
    }

    /// <summary>Проверка настроек последовательного порта под именем, которым её зовут настройки принтеров.</summary>
    internal static class SerialPortConfigurationExtensions
    {
        /// <summary>
        /// Only forwards to Validate, so anything Validate throws reaches the caller unchanged.
        /// </summary>
        public static void ValidateSerialPortConfiguration(this SerialPortConfiguration configuration) => configuration.Validate();
    }
}
