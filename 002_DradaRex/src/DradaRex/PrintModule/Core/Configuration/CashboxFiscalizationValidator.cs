/*
 * Passes the cashbox number and fiscalization settings unchanged to
 * SettingsValidator.ValidateFiscalization.
 */
using DradaRex.PrintModule.Core.Configuration;

/// <summary>Проверка фискализации кассы (двойня — SettingsValidator).</summary>
internal static class CashboxFiscalizationValidator
{
    public static void ValidateCashboxFiscalization(string cashboxNumber, FiscalizationSettings settings) => SettingsValidator.ValidateFiscalization(cashboxNumber, settings);
}
