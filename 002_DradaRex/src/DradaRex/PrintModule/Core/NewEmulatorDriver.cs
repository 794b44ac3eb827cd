using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Services;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Учётные данные кассира для входа в облако</summary>
    internal class FiscalizationClientSettings
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public string Token { get; set; }

        /// <summary>Заменяет учётные данные</summary>
        public void Update(string login, string password, string token)
        {
            Login = login;
            Password = password;
            Token = token;
        }
    }

    /// <summary>
    /// Связь эмулятора кассы с облаком: номер кассы, учётные данные,
    /// облачный клиент и соответствие способов оплаты ФР видам оплаты облака.
    /// </summary>
    internal class NewEmulatorDriver
    {
        /// <summary>Вид оплаты облака по номеру вида оплаты ФР</summary>
        public Dictionary<byte, PaymentTypeEnum> _unitToPaymentType;

        /// <summary>Код единицы измерения по номеру единицы ФР (null — как пришло)</summary>
        public Dictionary<byte, long> _unitMapping;

        public NewEmulatorDriver(string serverUrl, TimeSpan requestTimeout, ProxyConfiguration proxySettings, string fiscalNumber, FiscalizationClientSettings credentials)
        {
            qfclmw = fiscalNumber;
            Credentials = credentials;
            Client = new CashboxCloudClient(fiscalNumber, requestTimeout, credentials);
        }

        /// <summary>Номер кассы</summary>
        public string qfclmw { get; private set; }

        /// <summary>Учётные данные</summary>
        public FiscalizationClientSettings Credentials { get; private set; }

        /// <summary>Облачный клиент кассы</summary>
        public CashboxCloudClient Client { get; private set; }
    }

    /// <summary>Соответствия единиц измерения</summary>
    internal static class DradaRexDriver
    {
        /// <summary>Все единицы ФР — в одну единицу облака</summary>
        public static Dictionary<byte, long> GetDefaultMapping(long unitCode)
        {
            var mapping = new Dictionary<byte, long>();
            for (int unit = 0; unit <= byte.MaxValue; unit++)
                mapping[(byte)unit] = unitCode;
            return mapping;
        }
    }
}
