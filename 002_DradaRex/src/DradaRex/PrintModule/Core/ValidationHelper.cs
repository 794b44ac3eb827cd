using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Configuration;
using WriteCheckHelpers;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Валидация настроек
    /// </summary>
    internal static class ValidationHelper
    {
        /// <summary>
        /// Провалидировать настройки
        /// </summary>
        /// <param name="cashboxCode">код кассы</param>
        /// <param name="cashBoxSettings">настройки кассы</param>
        public static void ValidateCashboxSettings(string cashboxCode, Configuration.CashboxSettings cashBoxSettings)
        {
            cashboxCode.Validate(cashBoxSettings.Fiscalization);

            cashBoxSettings.Emulator.Validate();

            cashBoxSettings.Devices.Printer.Properties.Validate();
        }

        /// <summary>
        /// Провалидировать настройки эмулятора
        /// </summary>
        /// <param name="settings">настройки эмулятора</param>
        private static void Validate(this EmulatorConfiguration settings)
        {
            settings.PortName.ValidateThat()
                .IsNotEmpty()
                .WithMessage("Подсекция PortName секции Emulator в конфиге не может быть пустой (эл. чека)");

            settings.Timeout.ValidateThat()
                .IsGreaterThanOrEqualTo(0)
                .WithMessage("Подсекция Timeout секции Emulator в конфиге не может быть пуста (эл. чека)");

            settings.PortName.ValidateThat()
                .IsNotEqualTo(settings.OutPortName)
                .WithMessage("Подсекции OutPortName и PortName не могут быть равны (эл. чека)");
        }

        /// <summary>
        /// Провалидировать настройки фискализации
        /// </summary>
        /// <param name="cashboxCode">код кассы</param>
        /// <param name="settings">настройки фискализации</param>
        public static void Validate(this string cashboxCode, FiscalizationSettings settings)
        {
            cashboxCode.ValidateThat()
                .IsNotEmpty()
                .WithMessage("CashboxCode обязательный параметр конфига (эл. чека)");

            settings.Login.ValidateThat()
                .IsNotEmpty()
                .WithMessage("Подсекция Login секции Fiscalization в конфиге не может быть пуста (эл. чека)");

            settings.Password.ValidateThat()
                .IsNotEmpty()
                .WithMessage("Подсекция Password секции Fiscalization в конфиге не может быть пуста (эл. чека)");
        }

        /// <summary>
        /// Провалидировать группировку портов (имя порта для выдачи доп. документа и имя порта эмулятора не должны иметь одинаковых значений в кассах)
        /// </summary>
        /// <param name="cashboxesList">Список касс для фискализации</param>
        public static void ValidateDuplicatedPorts(Dictionary<string, Configuration.CashboxSettings> cashboxesList)
        {
            var errors = new List<string>();

            foreach (var cashbox in cashboxesList)
            {
                var emulatorPortName = cashbox.Value.Emulator.PortName;
                var docPortName = cashbox.Value.Emulator.OutPortName;

                emulatorPortName.ValidateThat()
                        .IsNotIn(errors)
                        .WithMessage("Дублируется порт '" + emulatorPortName + "'!");

                docPortName.ValidateThat()
                        .IsNotIn(errors)
                        .WithMessage("Дублируется порт '" + docPortName + "'!");

                errors.Add(emulatorPortName);
                errors.Add(docPortName);
            }
        }

        /// <summary>
        /// Провалидировать что список url прокси не пуст и каждый url корректный
        /// </summary>
        /// <param name="proxyUrls">список url прокси</param>
        public static void ValidateProxyUrls(string[] proxyUrls)
        {
            proxyUrls.ValidateThat()
                .IsNotEmpty()
                .WithMessage("Список ссылок для прокси пуст");

            foreach (var proxyUrl in proxyUrls)
            {
                ValidateProxyUrl(proxyUrl);
            }
        }

        /// <summary>
        /// Провалидировать что url прокси корректный
        /// </summary>
        /// <param name="proxyUrl">url прокси</param>
        public static void ValidateProxyUrl(string proxyUrl)
        {
            proxyUrl.ValidateThat()
                .IsNotEmpty()
                .WithMessage("Ссылка для прокси пуста");

            try
            {
                new Uri(proxyUrl);
            }
            catch (UriFormatException)
            {
                ("Некорректный url для прокси(в настройки, тег ProxyServer), был задан: " + proxyUrl + ". Должно начаться с http") 
                .ThrowArgumentException();
            }
        }

        /// <summary>
        /// Проверить, что логины фискализации касс не повторяются
        /// </summary>
        public static void ValidateDuplicatedLogins(Dictionary<string, Configuration.CashboxSettings> cashboxesList)
        {
            var result = cashboxesList.Values.Select(x => x.Fiscalization.Login.ToUpperInvariant())
                .GroupBy(x => x)
                .Where(x => x.Count() > 1)
                .Select(x => x.Key);

            result.ValidateThat()
                .IsEmpty()
                .WithMessage("Есть кассы с одинаковым часовым поясом, это не допустимо");
        }

        /// <summary>
        /// Провалидировать что указаны верные версии ОФД для платежей
        /// </summary>
        /// <param name="payments">список платежей</param>
        /// <param name="version">версия ОФД</param>
        public static void ValidatePayments(PaymentsMapping payments,
            Constants.Enums.OfdProtocolVersion version)
        {
            var paymentsTypes = new List<Constants.Enums.PaymentTypeEnum>
            {
                payments.PaymentType2.Type,
                payments.PaymentType3.Type,
                payments.PaymentType4.Type
            };
            
            if (version >= Constants.Enums.OfdProtocolVersion.Version_1_2_0)
            {
                paymentsTypes.ValidateThat()
                    .DoesNotContain(Constants.Enums.PaymentTypeEnum.PaymentWithProvision)
                    .WithMessage("Если указан протокол 1.2.0 и выше, то поля PaymentType_2 и PaymentType_3 НЕ должны быть заполнены или равны 2 и 3");

                paymentsTypes.ValidateThat()
                    .DoesNotContain(Constants.Enums.PaymentTypeEnum.CardPayment)
                    .WithMessage("Если указан протокол 1.2.0 и выше, то поля PaymentType_2 и PaymentType_3 НЕ должны быть заполнены или равны 2 и 3");
            }
            else
            {
                paymentsTypes.ValidateThat()
                    .DoesNotContain(Constants.Enums.PaymentTypeEnum.CryptoCurrency)
                    .WithMessage("Если указан протокол 1.1 и ниже, то поле PaymentType_4 НЕ должно быть заполнено или равно 4 (RUS (цифря 4))");
            }
        }
    }
}
