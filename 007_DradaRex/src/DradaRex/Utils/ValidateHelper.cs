namespace DradaRex.Utils
{
    /// <summary>Проверки значений настроек</summary>
    public static class ValidateHelper
    {
        /// <summary>Имя не задано: null, пустое или из одних пробелов</summary>
        public static bool IsNameNotSetted(string name)
        {
            return string.IsNullOrWhiteSpace(name);
        }
    }
}
