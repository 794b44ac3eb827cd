namespace DradaRex.Resources
{
    /// <summary>
    /// Сообщения ядра модуля печати (исполнение и подготовка документа печати): их .resx нет, текст — имя свойства.
    /// </summary>
    internal static partial class CoreModuleStringResources
    {
        public static string SomeDataImproper => nameof(SomeDataImproper) + ": ";

        public static string ErrorIn => nameof(ErrorIn) + ": ";

        public static string InternalErrorInPrinterModuleCore => nameof(InternalErrorInPrinterModuleCore);

        public static string WrongCommandSequence => nameof(WrongCommandSequence) + ": ";

        public static string Discount => nameof(Discount);

        public static string Markup => nameof(Markup);
    }
}
