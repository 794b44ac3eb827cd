using System.Globalization;
using System.Collections.Generic;

namespace DradaRex.PrintModule.Devices
{
    static class ByteExt
    {
        public static string ToInvariantString(this byte self)
        {
            return self.ToString(CultureInfo.InvariantCulture);
        }
    }

    static class PdfNullExt
    {
        public static string ToPdfString(this byte self)
        {
            return self == 0 ? "" : null;
        }

        public static string ToCode128String(this byte self)
        {
            return self == 0 ? "" : null;
        }
    }

    static class PdfMetadataExt
    {
        static readonly Dictionary<double, string> _levelMap = new Dictionary<double, string> {
            { 0,  "PDF-417" },
            { 1,  "535-bit per codeword error checking" },
            { 2,  "1063-bit per codeword error checking" },
            { 3,  "2127-bit per codeword error checking" },
            { 4,  "4255-bit per codeword error checking" },
            { 5,  "8510-bit per codeword error checking" },
            { 6,  "17021-bit per codeword error checking" },
            { 7,  "34043-bit per codeword error checking" },
            { 8,  "68086-bit per codeword error checking" },
            { 9,  "136171-bit per codeword error checking" },
            { 10, "272342-bit per codeword error checking" },
            { 11, "544684-bit per codeword error checking" },
            { 12, "1089368-bit per codeword error checking" },
            { 13, "2178736-bit per codeword error checking" },
            { 14, "4357472-bit per codeword error checking" },
            { 15, "8714944-bit per codeword error checking" }
        };

        public static string ToPdfLevelString(this byte self)
        {
            byte firstNibble = (byte)(self & 0x0F);
            byte secondNibble = (byte)((self >> 4) & 0x0F);
            switch (firstNibble)
            {
                case 8:
                case 13:
                case 14:
                    return string.Format(@"{0} {1}", _levelMap[firstNibble], _clusterMap[firstNibble][secondNibble]);
                default:
                    return string.Format(@"{0}", _levelMap[firstNibble]);
            }
        }

        static readonly Dictionary<int, Dictionary<int, string>> _clusterMap = new Dictionary<int, Dictionary<int, string>> {
            { 8,  new Dictionary<int, string> {
                { 0, "EAN/UCC.2 use patterns."},
                { 1, "EAN.13 is primary use pattern."},
                { 2, "UPC-A is primary use pattern."},
                { 3, "EAN.128 is primary use pattern."} } },
            { 13, new Dictionary<int, string> {
                { 0, "UPC/EAN composite symbol."},
                { 1, "UPC-A portion of composite symbol."},
                { 2, "EAN.13 portion of composite symbology."},
                { 3, "Linear portion only of RSS Expansion symbol."} } },
            { 14, new Dictionary<int, string> {
                { 0, "Only reader initialization symbol."},
                { 1, "Code 128 emulation with FNC4 character as AIM 9 escape character."},
                { 2, "Code 128 emulation with no FNC1 character."},
                { 3, "Code 128 emulation with Code Set A or B FNC1 character in the first data symbol character position."},
                { 4, "Code 128 emulation with Code Set C FNC1 character in first and second symbol character position. AIM 9 escape character."},
                { 5, "Code 128 emulation with FNC1 character in second data symbol character position. AIM 9 escape character;"},
                { 6, "Code 128 emulation with an FNC1 character following start symbol."} } },
        };

        static readonly Dictionary<int, string> _levelMap2 = new Dictionary<int, string> {
            { 0,  "Only one data cluster."},
            { 1,  "Second data cluster may contain 123 to 391 digits or 169 characters."},
            { 2,  "Second data cluster may contain 392 to 983 digits or 425 characters."},
            { 3,  "Second data cluster may contain 984 to 2467 digits or 1067 characters."},
            { 4,  "Second data cluster may contain 2468 to 4106 digits or 1777 characters."},
            { 5,  "Second data cluster may contain 4107 to 6138 digits or 2658 characters."}
        };

        public static string ToPdfLevelString2(this byte self)
        {
            return _levelMap2.ContainsKey(self) ? _levelMap2[self] : string.Empty;
        }
    }
}
