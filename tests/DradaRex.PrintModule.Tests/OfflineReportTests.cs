using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>Касса SWK00002 (автономный режим «Ping» в заглушке облака) на своём ФР; смена в облаке открыта два часа назад</summary>
    public sealed class PingCashboxFixture : CashboxFixture
    {
        public PingCashboxFixture()
            : base(InterceptorType.None, "SWK00002", " --seed " + Seed())
        {
        }

        private static string Seed()
        {
            var seed = Path.Combine(TestFolder.Root, "ping-seed.json");
            File.WriteAllText(seed, @"{ ""Organization"": { ""Xin"": ""123456789012"" }, ""Users"": [ { ""Login"": ""cashier"", ""Password"": ""secret"", ""Code"": 1 } ],
              ""Cashboxes"": [ { ""UniqueNumber"": ""SWK00002"", ""RegistrationNumber"": ""600400000002"", ""IdentityNumber"": 1002, ""OfflineSupportMode"": 2, ""ShiftNumber"": 1, ""ShiftOpenedHoursAgo"": 2 } ] }");
            return seed;
        }
    }

    /// <summary>
    /// X- и Z-отчёт без облака: ФР отвечает отчётом, посчитанным по его регистрам (DriverService), и ставит отчёт в очередь.
    /// </summary>
    [Collection("Print module data")]
    public class OfflineReportTests : IClassFixture<PingCashboxFixture>
    {
        private readonly PingCashboxFixture _cashbox;
        private readonly string _file = Path.Combine(TestFolder.Root, "#61769");

        public OfflineReportTests(PingCashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        private byte[] Send(string hex)
        {
            return _cashbox.Send(hex);
        }

        private static string Zeros(int count)
        {
            return string.Join(" ", Enumerable.Repeat("00", count));
        }

        /// <summary>Строки X-отчёта, напечатанные принтером кассы (файл)</summary>
        private string[] XReport()
        {
            var before = File.Exists(_file) ? File.ReadAllLines(_file).Length : 0;
            Assert.Equal(new byte[] { 0x40, 0 }, Send("40 1E 00 00 00"));
            return File.ReadAllLines(_file).Skip(before).Select(line => line.Trim()).ToArray();
        }

        /// <summary>Реквизиты заголовка, начало смены и наличные отчёта</summary>
        private static string[] Shown(string[] report)
        {
            return report.Where(line => new[] { "БИН/ИИН ", "ЗНМ ", "Код ККМ", "CASH ", "Cash " }.Any(line.StartsWith))
                .Concat(report.Where(line => Regex.IsMatch(line, @"^\d\d\.\d\d\.\d{4} \d\d:\d\d-")).Select(line => line.Split('-')[0])).ToArray();
        }

        [Fact]
        public void XAndZReport_WithoutTheCloud_AreCountedFromTheRegisters_AsTheCloudCounts_AndQueued()
        {
            // в облаке: 2 × 150.50 в отделе 1, наличными 400.00, сдача 99.00
            Send("8D 1E 00 00 00 00");
            Send("80 1E 00 00 00 D0 07 00 00 00 CA 3A 00 00 00 01 01 00 00 00 42 72 65 61 64");
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0xAC, 0x26, 0, 0, 0 }, Send("85 1E 00 00 00 40 9C 00 00 00 " + Zeros(21)));
            var online = Shown(XReport());
            Assert.Equal(6, online.Length);
            Assert.Contains(online, line => line.StartsWith("CASH") && line.EndsWith(" 301.00"));
            _cashbox.StopCloud();
            // те же чеки без облака: те же реквизиты, начало смены (облака) и наличные (за вычетом сдачи)
            Assert.Equal(online, Shown(XReport()));
            // без облака: 100.00 в отделе 2 с надбавкой 5.00, наличными 100.00 и картой 50.00, сдача 45.00
            Send("8D 1E 00 00 00 00");
            Send("80 1E 00 00 00 E8 03 00 00 00 10 27 00 00 00 02 01 00 00 00 4D 69 6C 6B");
            Send("87 1E 00 00 00 F4 01 00 00 00 00 00 00 00");
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0x94, 0x11, 0, 0, 0 }, Send("85 1E 00 00 00 10 27 00 00 00 88 13 00 00 00 " + Zeros(16)));

            var report = XReport();
            // наличные в кассе по денежному регистру 241: 301.00 + 100.00 − 45.00
            Assert.Contains(report, line => line.EndsWith(" 356.00"));

            // Z-отчёт закрывает смену ФР и обнуляет регистры смены: оплаты наличными продаж (денежный регистр 193)
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0x50, 0xC3, 0, 0, 0, 0 }, Send("1A 1E 00 00 00 C1"));
            Assert.Equal(new byte[] { 0x41, 0 }, Send("41 1E 00 00 00"));
            Assert.Equal(4, Send("10 1E 00 00 00")[5]);
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0, 0, 0, 0, 0, 0 }, Send("1A 1E 00 00 00 C1"));
            Assert.Equal(2, _cashbox.Database().Get<XReportQueueItem>().Count());
            Assert.Single(_cashbox.Database().Get<ZReportQueueItem>().ToArray());
        }
    }
}
