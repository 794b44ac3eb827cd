namespace DradaRex.Resources
{
    /// <summary>
    /// Тексты ядра модуля печати под скрытыми ключами; их .resx нет, значение — имя ключа.
    /// </summary>
    internal static class Resourced
    {
        public static string E_6CDA6559
        {
            get { return nameof(E_6CDA6559); }
        }
    }
}
