namespace DradaRex.PrintModule.Window
{
    internal class TextTriple
    {
        private readonly string m_First;
        private readonly string m_Second;
        private readonly string m_Third;

        public string First => m_First;

        public string Second => m_Second;

        public string Third => m_Third;

        public TextTriple(string first, string second, string third)
        {
            m_First = first;
            m_Second = second;
            m_Third = third;
        }
    }
}
