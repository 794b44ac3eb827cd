/*
 * Switches the interface language by passing the chosen Language straight to
 * Localization.Localize.
 */
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Window.Services;

namespace DradaRex.PrintModule.Window
{
    /// <summary>Смена языка из окна настроек.</summary>
    internal static class LanguageService
    {
        public static void ChangeToLanguage(Language language) => Localization.Localize(language);
    }
}
