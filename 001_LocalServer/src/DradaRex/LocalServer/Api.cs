using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRex.Constants.Enums;

namespace DradaRex.LocalServer
{
    /// <summary>
    /// Пути облачного API
    /// </summary>
    public static class Api
    {
        public const string POST_CHECK_OPERATION_URL = "api/check";
    }

    /// <summary>
    /// Номера и ссылки чеков
    /// </summary>
    public static class TicketConstants
    {
        /// <summary>
        /// Фискальный номер чека, пробитого без связи: ИН кассы и момент регистрации
        /// </summary>
        public static string GenerateOfflineNumber(long identityNumber, DateTime date)
        {
            return identityNumber.ToString(CultureInfo.InvariantCulture) + date.ToString("yyMMddHHmmssfff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Ссылка на чек у ОФД
        /// </summary>
        public static string GenerateTicketUrl(string registrationNumber, string checkNumber, decimal sum, DateTime date, string ofdHost, OfdEnum ofd)
        {
            return string.Format(CultureInfo.InvariantCulture, "http://{0}/t/?i={1}&f={2}&s={3:0.00}&t={4:yyyyMMddTHHmmss}",
                ofdHost, checkNumber, registrationNumber, sum, date);
        }

        /// <summary>
        /// Ссылка на печатную форму чека
        /// </summary>
        public static string GenerateTicketUrl(string cashboxUniqueNumber, string externalCheckNumber, int shiftNumber)
        {
            return $"Ticket/Print?cashbox={Uri.EscapeDataString(cashboxUniqueNumber ?? "")}&shift={shiftNumber}&check={Uri.EscapeDataString(externalCheckNumber ?? "")}";
        }
    }

    /// <summary>
    /// Округление сумм чека
    /// </summary>
    public interface IRounder
    {
        decimal RoundItem(decimal? value);

        decimal RoundTotal(IEnumerable<decimal> items);
    }

    public static class RoundersFactory
    {
        /// <summary>
        /// None - до копеек; Half - итог чека до 0,10 (округление до десяти копеек)
        /// </summary>
        public static IRounder GetRounder(RoundTypeEnum roundType)
        {
            return roundType == RoundTypeEnum.Half ? new Rounder(0.1m) : new Rounder(0.01m);
        }

        private class Rounder : IRounder
        {
            private readonly decimal _totalStep;

            public Rounder(decimal totalStep)
            {
                _totalStep = totalStep;
            }

            public decimal RoundItem(decimal? value) => Math.Round(value ?? 0, 2, MidpointRounding.AwayFromZero);

            public decimal RoundTotal(IEnumerable<decimal> items)
            {
                return Math.Round(items.Sum() / _totalStep, MidpointRounding.AwayFromZero) * _totalStep;
            }
        }
    }
}
