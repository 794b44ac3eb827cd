namespace DradaRex.PrintModule.Window
{
    internal class TextItem
    {
        private readonly string m_Text;

        public string Text => m_Text;

        public TextItem(string text)
        {
            m_Text = text;
        }
    }
}
