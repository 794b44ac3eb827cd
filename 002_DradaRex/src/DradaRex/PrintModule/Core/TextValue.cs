namespace DradaRex.PrintModule.Core {
    internal struct TextValue
    {
        private readonly string value;

        public string Value { get { return value; } }

        public TextValue(string d)
        {
            value = d;
        }
    }
}
