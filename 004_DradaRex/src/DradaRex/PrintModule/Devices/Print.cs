namespace DradaRex.PrintModule.Devices
{
    /// <summary>Печать строк PrinterHandlerHelper (PrinterHandlerHelperExtension)</summary>
    internal static class Print
    {
        /// <summary>Строка шириной шрифта, заполненная символом fill; fixedWidth — строка отдаётся во всю ширину, иначе без заполнения справа</summary>
        internal class Text
        {
            private readonly char[] line;
            private readonly char fill;
            private readonly bool fixedWidth;

            public Text(int width, char fill, bool fixedWidth)
            {
                line = new string(fill, width).ToCharArray();
                this.fill = fill;
                this.fixedWidth = fixedWidth;
            }

            public static explicit operator string(Text text)
            {
                var value = new string(text.line);
                return text.fixedWidth ? value : value.TrimEnd(text.fill);
            }
        }
    }
}
