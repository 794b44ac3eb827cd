using System.Text;

namespace DradaRex.PrintModule.Devices
{
    static class CharacterSets
    {
        public static Encoding GetEncoding(this CharacterSet value)
        {
            if (value == CharacterSet.PC866)
                return new CodePageEncoding();

            return EncodingFactory.Instance.GetEncoding(value.GetCodePage());
        }

        public static int GetCodePage(this CharacterSet value)
        {
            switch (value)
            {
                case CharacterSet.PC437: return 437;
                case CharacterSet.PC850: return 850;
                case CharacterSet.PC852: return 852;
                case CharacterSet.PC860: return 860;
                case CharacterSet.PC863: return 863;
                case CharacterSet.PC865: return 865;
                case CharacterSet.PC858: return 858;
                case CharacterSet.PC866: return 866;
                case CharacterSet.WPC1252: return 1252;
                case CharacterSet.PC862: return 862;
                case CharacterSet.PC874: return 874;
                case CharacterSet.PC864: return 864;
                default: throw new System.NotSupportedException();
            }
        }
    }
}
