namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Отрисованный в текст документ, сохранённый для дубликата (SavedReceipt, <see cref="DuplicatePrinter"/>):
    /// шрифты строк — команды, собранные с текстом (по строке на строку текста).
    /// </summary>
    internal partial class CookedDocument
    {
        public string Fonts
        {
            get { return Commands; }
        }
    }
}
