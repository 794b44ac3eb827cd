using System;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal abstract partial class StorageField
    {
        private readonly object defaultValue;
        private object currentValue;
        private readonly FrTableRow owner;
        private readonly byte number;
        private readonly byte length;
        private readonly string name;
        private readonly string code;
        protected abstract void Decode(byte[] data);
        protected abstract byte[] Encode();

        protected StorageField(FrTableRow owner, byte number, string name, byte length, object defaultValue, string code)
        {
            if (defaultValue == null)
            {
                throw new System.ArgumentNullException("value", "Невалидное значение.");
            }
            this.owner = owner;
            this.number = number;
            this.name = FixedLengthStringHelper.edxwei(name, 40);
            this.length = length;
            this.code = code;
            this.defaultValue = defaultValue;
        }

        public FrTableRow Owner
        {
            get { return owner; }
        }

        public byte Number
        {
            get { return number; }
        }

        public byte Length
        {
            get { return length; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Code
        {
            get { return code; }
        }

        protected object RawValue
        {
            get { return currentValue ?? defaultValue; }
            set { currentValue = value; }
        }

        public event DecodedEventHandler Decoded;

        public event EncodedEventHandler Encoded;

        public delegate void EncodedEventHandler(StorageField field, byte[] data);

        public delegate void DecodedEventHandler(StorageField field, byte[] data);

        public void SetBytes(byte[] data)
        {
            Decode(data);
            OnDecoded(data);
        }

        public byte[] GetBytes()
        {
            byte[] data = Encode();
            OnEncoded(data);
            return data;
        }

        protected virtual void OnEncoded(byte[] data)
        {
            var handler = Encoded;
            if (handler != null)
                handler(this, data);
        }

        protected virtual void OnDecoded(byte[] data)
        {
            var handler = Decoded;
            if (handler != null)
                handler(this, data);
        }
    }
}
