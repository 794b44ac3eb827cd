#region usings

using System.Collections;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    public sealed class LineStatus
    {
        private readonly string _value;
        private readonly byte _add;
        private readonly byte _addB;
        private readonly byte _typeB;

        private static readonly Dictionary<string, LineStatus> _lineStatuses = new Dictionary<string, LineStatus>();

        public static LineStatus Barcode1 = new LineStatus("1053", 1, 0);

        public static LineStatus Barcode1D = new LineStatus("1052", 2, 0);

        public static LineStatus Barcode2 = new LineStatus("1055", 3, 0);
        public static LineStatus Barcode2D = new LineStatus("1054", 4, 0);
        public static LineStatus Barcode3 = new LineStatus("1056", 5, 0);
        public static LineStatus Barcode3D = new LineStatus("1057", 6, 0);
        public static LineStatus Barcode4 = new LineStatus("1059", 7, 0);
        public static LineStatus Barcode41 = new LineStatus("1073", 8, 0);
        public static LineStatus Barcode42 = new LineStatus("1074", 8, 1);
        public static LineStatus Barcode43 = new LineStatus("1026", 8, 2);
        public static LineStatus Barcode44 = new LineStatus("1075", 8, 3);
        public static LineStatus Barcode4D = new LineStatus("1058", 9, 0);
        public static LineStatus Barcode5 = new LineStatus("1060", 10, 0);
        public static LineStatus Barcode5D = new LineStatus("1061", 11, 0);
        public static LineStatus FFD1052 = new LineStatus("1051", 12, 0);
        public static LineStatus FFD1162 = new LineStatus("1162", 13, 0);
            
        public static LineStatus FFDINN = new LineStatus("1203", 13, 1);
            
        public static LineStatus FFDPPP = new LineStatus("1086", 13, 2);
        public static LineStatus FFDPrinter = new LineStatus("1021", 13, 3);
        public static LineStatus FFD_1016 = new LineStatus("1016", 14, 0);
        public static LineStatus FFD_1017 = new LineStatus("1017", 14, 1);
        public static LineStatus FFD_1046 = new LineStatus("1046", 14, 2);
        public static LineStatus FFD_1048 = new LineStatus("1048", 14, 3);
        public static LineStatus FFD_1169 = new LineStatus("1169", 14, 4);
        public static LineStatus FFD_1171 = new LineStatus("1171", 14, 5);
        public static LineStatus FFD_1173 = new LineStatus("1173", 14, 6);
        public static LineStatus FFD15 = new LineStatus("", 15, 0);
        public static HashSet<LineStatus> FFD_47475_LineStatus = new HashSet<LineStatus>() { Barcode41, Barcode42, Barcode43, Barcode44 };

        private LineStatus(string value, byte add, byte type)
        {
            var bits1 = GetBits(add);
            var bits2 = GetBits(type);

            _value = value;
            _addB = add;
            _typeB = type;
            _add = bits1.Concat(bits2).BitConvert().Single();
            _lineStatuses.Add(string.Format("{0}.{1}", add, type).Trim(new[] { '.', ' ' }), this);
        }

        public string Value
        {
            get { return _value; }
        }

        public byte Add
        {
            get { return _add; }
        }

        public byte AddB
        {
            get { return _addB; }
        }

        public byte TypeB
        {
            get { return _typeB; }
        }

        public static IEnumerable<LineStatus> Values
        {
            get { return _lineStatuses.Values; }
        }

        private static IEnumerable<bool> GetBits(byte add)
        {
            BitArray bitArray = add.BitConvert();
            var bits = new bool[bitArray.Count];
            bitArray.CopyTo(bits, 0);
            return bits.Take(4);
        }
    }
}
