/*
 * Static checks run on settings before they are saved. Each check returns quietly when the input
 * passes and otherwise throws SettingsValidationException with a message and the name of the
 * property at fault. ValidateCashbox hands its work to the fiscalization check. ValidateCashboxes
 * compares emulator ports across every cashbox, and ValidateCashboxSettings checks each cashbox on
 * its own. The methods share no state, so they can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Configuration.Exceptions;

namespace DradaRex.PrintModule.Core.Configuration
{
    /// <summary>Проверка настроек перед сохранением; ошибки — <see cref="SettingsValidationException"/>.</summary>
    internal static class SettingsValidator
    {
        public static void ValidateHosts(string[] hosts)
        {
            // A null or empty array, or any blank entry, fails here, so the loop below only sees
            // non-blank strings.
            if (hosts == null || hosts.Length == 0 || hosts.Any(string.IsNullOrWhiteSpace))
                throw new SettingsValidationException("Не указан адрес сервера", "Hosts");
            foreach (var host in hosts)
            {
                if (!Uri.TryCreate(host, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                    throw new SettingsValidationException("Некорректный адрес сервера: " + host + ". Должен начинаться с http", "Hosts");
            }
        }

        public static void ValidateProxyAddress(string address)
        {
            ValidationHelper.ValidateProxyUrl(address);
        }

        /// <summary>Номер кассы и её фискализация (двойня — CashboxFiscalizationValidator.ValidateCashboxFiscalization): проверка первой версии, <see cref="ValidationHelper"/>.</summary>
        public static void ValidateFiscalization(string cashboxNumber, FiscalizationSettings settings)
        {
            // This is an extension call on the number string, with the fiscalization settings as
            // its argument.
            cashboxNumber.Validate(settings);
        }

        public static void ValidateCashbox(string cashboxNumber, CashboxSettings settings)
        {
            ValidateFiscalization(cashboxNumber, settings.Fiscalization);
        }

        /// <summary>Порты эмуляторов разных касс не повторяются.</summary>
        public static void ValidateCashboxes(Dictionary<string, CashboxSettings> cashboxes)
        {
            // The list collects ports from all cashboxes, so a port used by two different
            // cashboxes is caught.
            var used = new List<string>();
            foreach (var cashbox in cashboxes)
            {
                // Blank names are skipped, and Distinct lets one cashbox use the same name for
                // PortName and OutPortName. For example, cashbox A with COM3/COM3 passes, but a
                // later cashbox B using COM3 throws.
                foreach (var port in new[] { cashbox.Value.Emulator.PortName, cashbox.Value.Emulator.OutPortName }.Where(p => !string.IsNullOrEmpty(p)).Distinct())
                {
                    if (used.Contains(port))
                        throw new SettingsValidationException("Дублируется порт '" + port + "'!", "PortName");
                    used.Add(port);
                }
            }
        }

        /// <summary>Настройки эмулятора и принтера каждой кассы (<see cref="ValidationHelper.ValidateCashboxSettings"/>; принтер без настроек — только эмулятор).</summary>
        public static void ValidateCashboxSettings(Dictionary<string, CashboxSettings> cashboxes)
        {
            foreach (var cashbox in cashboxes)
            {
                // When the printer has properties, the full helper check runs and continue skips
                // the emulator-only checks below.
                if (cashbox.Value.Devices.Printer.Properties != null)
                {
                    ValidationHelper.ValidateCashboxSettings(cashbox.Key, cashbox.Value);
                    continue;
                }
                var emulator = cashbox.Value.Emulator;
                if (string.IsNullOrEmpty(emulator.PortName))
                    throw new SettingsValidationException("Не указан порт эмулятора кассы " + cashbox.Key, "PortName");
                // A zero timeout is accepted; only negative values fail.
                if (emulator.Timeout < 0)
                    throw new SettingsValidationException("Таймаут эмулятора не может быть отрицательным", "Timeout");
            }
        }
    }
}
