using System;
using System.Linq;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Смена, внесение и выплата, отчёты и запросы ФН на кассе, запущенной как из меню в трее, со своей заглушкой облака.
    /// </summary>
    [Collection("Print module data")]
    public class ShiftAndReportTests : IClassFixture<CashboxFixture>
    {
        private readonly CashboxFixture _cashbox;

        public ShiftAndReportTests(CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        private byte[] Send(string hex)
        {
            return _cashbox.Send(hex);
        }

        [Fact]
        public void FiscalStorageQueries_AnswerFromTheRegister()
        {
            Assert.Equal(new byte[] { 0xFF, 0x01, 0 }, Send("FF 01 1E 00 00 00"));
            var totals = Send("FF 09 1E 00 00 00");
            Assert.Equal(3 + 5 + 12 + 20 + 3 + 12 + 12, totals.Length);
            Assert.Equal("600400000001", System.Text.Encoding.ASCII.GetString(totals, 3 + 5 + 12, 12));
            Assert.Equal(new byte[] { 0xFE, 0 }, Send("FE 1E 00 00 00").Take(2).ToArray());
            Assert.Equal(2 + 5 + 3 + 2 + 4 + 5 + 1, Send("AD 1E 00 00 00").Length);
            // начать закрытие смены при закрытой смене: 3D
            Assert.Equal(new byte[] { 0xFF, 0x42, 0x3D }, Send("FF 42 1E 00 00 00"));
            Assert.Equal(new byte[] { 0xFF, 0x41, 0, 0x1E }, Send("FF 41 1E 00 00 00"));
            Assert.Equal(new byte[] { 0xFF, 0x40, 0, 0x1E }, Send("FF 40 1E 00 00 00"));
            Assert.Equal(1 + 32, Send("F7 1E 00 00 00 01").Length);
            // тип устройства: версия протокола 1.12 и название модели эмулятора
            var type = Send("FC 1E 00 00 00");
            Assert.Equal(new byte[] { 0xFC, 0, 0, 0, 1, 12 }, type.Take(6).ToArray());
            Assert.Equal("ШТРИХ-М-ФР", System.Text.Encoding.GetEncoding(1251).GetString(type, 8, type.Length - 8));
        }

        /// <summary>Строки, которые принтер кассы (файл) напечатал, пока шла команда</summary>
        private string[] Printed(string hex, byte[] reply)
        {
            var file = System.IO.Path.Combine(TestFolder.Root, "#61769");
            var before = System.IO.File.Exists(file) ? System.IO.File.ReadAllLines(file).Length : 0;
            Assert.Equal(reply, Send(hex));
            return System.IO.File.ReadAllLines(file).Skip(before).Select(line => line.Trim()).ToArray();
        }

        /// <summary>Режим ФР из короткого запроса состояния</summary>
        private byte Mode()
        {
            return Send("10 1E 00 00 00")[5];
        }

        [Fact]
        public void OpenShift_XReport_ZReport_CloseTheShiftInTheCloud()
        {
            Assert.Equal(new byte[] { 0xE0, 0, 0x1E }, Send("E0 1E 00 00 00"));
            Assert.Equal(2, Mode());
            // X-отчёт считается в операционном регистре 152
            var xReports = BitConverter.ToUInt16(Send("1B 1E 00 00 00 98"), 3);
            // X-отчёт печатается в разметке сборщика X- и Z-отчёта: заголовок, необнуляемые суммы, наличные в кассе
            var printed = Printed("40 1E 00 00 00", new byte[] { 0x40, 0 });
            Assert.Contains("X-ОТЧЁТ", printed);
            Assert.Contains("СМЕНА №" + BitConverter.ToUInt16(Send("11 1E 00 00 00"), 36), printed);
            Assert.Contains(printed, line => line.StartsWith("ПРОДАЖ "));
            Assert.Contains(printed, line => line.StartsWith("CASHINCASHBOX "));
            // за ним скидки и наценки смены
            Assert.Contains("СУММА СКИДОК", printed);
            Assert.Equal(xReports + 1, BitConverter.ToUInt16(Send("1B 1E 00 00 00 98"), 3));
            // внесения за смену (денежный регистр 242) Z-отчёт обнуляет
            Assert.Equal(new byte[] { 0x50, 0, 0x1E }, Send("50 1E 00 00 00 10 27 00 00 00"));
            Assert.NotEqual(0, Send("1A 1E 00 00 00 F2")[3]);
            // продажа 100.00 в отделе 3 со скидкой 10.00: Z-отчёт печатает отдел и скидку смены, какими они были до гашения
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, Send("8D 1E 00 00 00 00"));
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send("80 1E 00 00 00 E8 03 00 00 00 10 27 00 00 00 03 00 00 00 00 54 65 61"));
            Assert.Equal(new byte[] { 0x86, 0, 0x1E }, Send("86 1E 00 00 00 E8 03 00 00 00 00 00 00 00"));
            Assert.Equal(0, Send("85 1E 00 00 00 10 27 00 00 00 " + string.Join(" ", Enumerable.Repeat("00", 21)))[1]);
            var zReport = Printed("41 1E 00 00 00", new byte[] { 0x41, 0 });
            Assert.Contains("Z-ОТЧЁТ", zReport);
            Assert.Contains(zReport, line => line.StartsWith("SECTION") && line.EndsWith(" 3"));
            Assert.Contains(zReport, line => line.StartsWith("1 SALESPLURAL") && line.EndsWith(" 10.00"));
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0, 0, 0, 0, 0, 0 }, Send("1A 1E 00 00 00 F2"));
            Assert.Equal(4, Mode());
            var shift = BitConverter.ToUInt16(Send("11 1E 00 00 00"), 36);
            // второй Z-отчёт при закрытой смене: 3D, смена в облаке не меняется
            Assert.Equal(new byte[] { 0x41, 0x3D }, Send("41 1E 00 00 00"));
            Assert.Equal(new byte[] { 0x40, 0x3D }, Send("40 1E 00 00 00"));
            Assert.Equal(shift, BitConverter.ToUInt16(Send("11 1E 00 00 00"), 36));
        }

        [Fact]
        public void SectionAndTaxReports_NeedAnOpenShift()
        {
            Assert.Equal(new byte[] { 0xE0, 0, 0x1E }, Send("E0 1E 00 00 00"));
            // отчёт по секциям и по налогам: заголовок, смена, подвал с регистрационным номером
            var sections = Printed("42 1E 00 00 00", new byte[] { 0x42, 0 });
            Assert.Contains("ОТЧЁТ ПО СЕКЦИЯМ", sections);
            Assert.Contains("ИТОГО ПО СЕКЦИЯМ", sections);
            Assert.Contains(sections, line => line.StartsWith("Код ККМ КГД (РНМ)") && line.EndsWith("600400000001"));
            Assert.Contains("#60725", Printed("43 1E 00 00 00", new byte[] { 0x43, 0 }));
            Assert.Equal(2, Mode());
            Assert.Equal(new byte[] { 0x41, 0 }, Send("41 1E 00 00 00"));
            Assert.Equal(new byte[] { 0x42, 0x3D }, Send("42 1E 00 00 00"));
        }

        /// <summary>Наличные в кассе (денежный регистр 241), в копейках</summary>
        private long Cash()
        {
            var reply = Send("1A 1E 00 00 00 F1");
            return reply.Skip(3).Select((b, i) => (long)b << (8 * i)).Sum();
        }

        [Fact]
        public void CashInAndOut_MoveTheCashInTheDrawer_AndACashOutAboveItIsRefused()
        {
            var cash = Cash();
            Assert.Equal(new byte[] { 0x50, 0, 0x1E }, Send("50 1E 00 00 00 10 27 00 00 00"));   // 100.00
            Assert.Equal(cash + 10000, Cash());
            Assert.Equal(2, Mode());
            Assert.Equal(new byte[] { 0x51, 0, 0x1E }, Send("51 1E 00 00 00 B8 0B 00 00 00"));   // 30.00
            Assert.Equal(cash + 7000, Cash());
            // выплата больше наличных в кассе: облако отказывает, ФР отвечает 46
            Assert.Equal(new byte[] { 0x51, 0x46 }, Send("51 1E 00 00 00 40 42 0F 00 00"));
            Assert.Equal(cash + 7000, Cash());
            // с открытым чеком денежные операции невозможны: 4A
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, Send("8D 1E 00 00 00 00"));
            Assert.Equal(new byte[] { 0x50, 0x4A }, Send("50 1E 00 00 00 10 27 00 00 00"));
            Assert.Equal(0, Send("88 1E 00 00 00")[1]);
            Assert.Equal(cash + 7000, Cash());
        }
    }
}
