using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal partial class TextData : StorageField
    {
        private System.Text.Encoding encoding;

        public TextData(FrTableRow owner, byte number, string name, byte length, string defaultValue, string code) :
            base(owner, number, name, length, defaultValue, code)
        {
            TextEncoding = new ShtrihTextEncoding();
        }

        protected Encoding TextEncoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public string Text
        {
            get
            {
                return FixedLengthStringHelper.edxwei((string)RawValue);
            }
            set
            {
                RawValue = FixedLengthStringHelper.edxwei(value, Length);
            }
        }

        protected override void Decode(byte[] data)
        {
            Text = TextEncoding.GetString(data);
        }

        protected override byte[] Encode()
        {
            return nmdmjt.edirin(FixedLengthStringHelper.edxwei(Text, Length), TextEncoding).Take(Length).ToArray();
        }
    }
}
