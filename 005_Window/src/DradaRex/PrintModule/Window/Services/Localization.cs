using System.Globalization;
using System.Threading;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Window.Services
{
    /// <summary>Язык интерфейса программы.</summary>
    internal static class Localization
    {
        public static void Localize(Language language)
        {
            var culture = new CultureInfo(GetCultureName(language));
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            CommonResource.Culture = culture;
        }

        private static string GetCultureName(Language language)
        {
            switch (language)
            {
                case Language.Kazakh:
                    return "kk-KZ";
                case Language.English:
                    return "en-US";
                default:
                    return "ru-RU";
            }
        }
    }
}
