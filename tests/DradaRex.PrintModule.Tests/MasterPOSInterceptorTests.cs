/*
 * Drives ShtrihDevice with raw command frames to check how the MasterPOS interceptor and its
 * no-rounding, obsolete and Mellerix variants turn POS commands into the fiscal receipt. Helpers
 * build each frame as a command code, four fixed bytes and a little-endian payload. The MasterPOS
 * and obsolete tests each build their own device, feed it positions, discounts, text lines and a
 * close, then read DeviceState.LastReceipt. The Mellerix test instead shares one cashbox fixture
 * and, after a closed receipt, reads table fields back with command 0x1F.
 */
using System;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Перехватчики MasterPOS: позиции (0x80), скидки (0x86), строки (0x17), подытог, закрытие и аннулирование
    /// разбирает их автомат; при закрытии собранные позиции встают в чек ФР.
    /// </summary>
    public class MasterPOSInterceptorTests
    {
        private static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);

        /// <summary>
        /// Prefixes the payload with the command code and the four bytes 0x1E 0 0 0, which every
        /// frame in these tests carries; the reply from Execute comes back unchanged.
        /// </summary>
        private static byte[] Send(ShtrihDevice device, byte code, params byte[] data)
        {
            return device.Execute(new byte[] { code, 0x1E, 0, 0, 0 }.Concat(data).ToArray());
        }

        /// <summary>
        /// Encodes value × scale as count little-endian bytes, lowest first; for example, 75.25 at
        /// scale 100 is 7525 = 0x1D65, giving 65 1D 00 00 00.
        /// </summary>
        private static byte[] Money(decimal value, int count, int scale = 100)
        {
            return Enumerable.Range(0, count).Select(i => (byte)((ulong)(value * scale) >> (8 * i))).ToArray();
        }

        private static byte[] Position(ShtrihDevice device, decimal quantity, decimal price, string text)
        {
            // Quantity goes in thousandths and price in hundredths, five bytes each, so 2 × 75.25
            // becomes D0 07 00 00 00 followed by 65 1D 00 00 00; the name follows as code page
            // 1251 bytes.
            return Send(device, 0x80, Money(quantity, 5, 1000).Concat(Money(price, 5)).Concat(new byte[] { 1, 1, 0, 0, 0 }).Concat(Cp1251.GetBytes(text)).ToArray());
        }

        private static byte[] Close(ShtrihDevice device, decimal cash)
        {
            // The cash paid fills five bytes in hundredths; the 26 zero bytes after it pad the
            // frame.
            return Send(device, 0x85, Money(cash, 5).Concat(new byte[26]).ToArray());
        }

        private static string[] Items(ShtrihDevice device)
        {
            // Renders a sale as "name qty×price=amount" and a discount or markup as its signed
            // amount, both in the invariant culture so the decimal point stays a dot; any other
            // receipt item maps to null and is filtered out.
            return device.DeviceState.LastReceipt.Select(item =>
            {
                var sale = item as SaleItem;
                var adjustment = item as AdjustmentItem;
                return sale != null ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:0.###}×{2:0.00}={3:0.00}", sale.Text, sale.Quantity, sale.Price, sale.Amount)
                    : adjustment != null ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", adjustment.Amount) : null;
            }).Where(text => text != null).ToArray();
        }

        [Fact]
        public void MasterPOS_takes_the_positions_with_their_barcodes_cut_from_the_names_and_the_discount()
        {
            var device = new ShtrihDevice(InterceptorType.MasterPOS);
            Assert.IsType<Core.Shtrih.Implementation.POSInterceptors.MasterPOSInterceptor>(device.Interceptors.Interceptors.Single());
            // The bracketed barcode is cut from the front of this name and from the end of the
            // next one, so only "Хлеб" and "Молоко" reach the receipt.
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Position(device, 2, 75.25m, "[46012345]Хлеб"));
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Position(device, 1, 40, "Молоко [123456]"));
            Assert.Equal(new byte[] { 0x86, 0, 0x1E }, Send(device, 0x86, Money(10.50m, 5).Concat(new byte[4]).ToArray()));
            // Trailing zero change bytes follow from 150.50 + 40.00 − 10.50 = 180.00, which
            // matches the cash exactly.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 180));
            // The 0x86 discount appears as a negative adjustment after the two sales.
            Assert.Equal(new[] { "Хлеб 2×75.25=150.50", "Молоко 1×40.00=40.00", "-10.50" }, Items(device));
        }

        [Fact]
        public void MasterPOS_opens_the_receipt_refuses_a_subtotal_before_a_position_and_keeps_a_position_whose_text_line_is_its_barcode()
        {
            var device = new ShtrihDevice(InterceptorType.MasterPOS);
            // открытие чека, подытог без позиции не к месту
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, Send(device, 0x8D, 0));
            // Error 0x33 comes back because no position has been added to the receipt yet.
            Assert.Equal(new byte[] { 0x89, 0x33 }, Send(device, 0x89));
            Position(device, 3, 10, "Вода");
            // строка штрихкода без количества и цены: позиция остаётся какой была, округления нет
            Send(device, 0x17, new byte[] { 1 }.Concat(Cp1251.GetBytes("[#BARCODE-EAN13:4601234567890#]")).ToArray());
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 30));
            Assert.Equal(new[] { "Вода 3×10.00=30.00" }, Items(device));
        }

        [Fact]
        public void MasterPOS_drops_a_position_cancelled_right_after_it_from_the_next_receipt()
        {
            var device = new ShtrihDevice(InterceptorType.MasterPOS);
            Position(device, 1, 777, "Сыр");
            // Command 0x88 right after a position removes it, so the 777.00 item never reaches the
            // receipt and 35.00 in cash covers the total.
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, Send(device, 0x88));
            Position(device, 1, 35, "Хлеб");
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 35));
            Assert.Equal(new[] { "Хлеб 1×35.00=35.00" }, Items(device));
        }

        [Fact]
        public void MasterPOS_without_rounding_keeps_a_position_whose_text_line_is_its_barcode()
        {
            var device = new ShtrihDevice(InterceptorType.MasterPOSNoRounding);
            Assert.IsType<Core.Shtrih.Implementation.POSInterceptors.MasterPOSNoRoundingInterceptor>(device.Interceptors.Interceptors.Single());
            Position(device, 3, 10, "Вода");
            Send(device, 0x17, new byte[] { 1 }.Concat(Cp1251.GetBytes("[#BARCODE-EAN13:4601234567890#]")).ToArray());
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 30));
            Assert.Equal(new[] { "Вода 3×10.00=30.00" }, Items(device));
        }
    }

    /// <summary>Устаревший MasterPOS: позиции и скидки — строки чека «цена;количество;отдел;сумма», «СКИДКА;сумма»; название — строки перед позицией</summary>
    public class ObsoleteMasterPosInterceptorTests
    {
        private static byte[] Line(ShtrihDevice device, string text)
        {
            // Sends text command 0x17 with the byte 1 ahead of the code page 1251 text, the same
            // layout the MasterPOS tests use for the barcode line.
            return device.Execute(new byte[] { 0x17, 0x1E, 0, 0, 0, 1 }.Concat(Encoding.GetEncoding(1251).GetBytes(text)).ToArray());
        }

        private static ShtrihDevice Receipt(params string[] lines)
        {
            var device = new ShtrihDevice(InterceptorType.ObsoleteMasterPos);
            // Opens the receipt before any lines so the interceptor collects them.
            device.Execute(new byte[] { 0x8D, 0x1E, 0, 0, 0, 0 });
            foreach (var line in lines)
                Assert.Equal(new byte[] { 0x17, 0, 0x1E }, Line(device, line));
            // итог чека одной позицией ФР: 1 × 180.00
            device.Execute(new byte[] { 0x80, 0x1E, 0, 0, 0, 0xE8, 3, 0, 0, 0, 0x50, 0x46, 0, 0, 0, 1, 1, 0, 0, 0 });
            return device;
        }

        private static byte[] Close(ShtrihDevice device, ushort cash)
        {
            // Unlike the MasterPOS helper, cash takes two little-endian bytes followed by 29
            // zeros, so 18000 becomes 50 46, i.e. 180.00.
            return device.Execute(new byte[] { 0x85, 0x1E, 0, 0, 0, (byte)cash, (byte)(cash >> 8) }.Concat(new byte[29]).ToArray());
        }

        [Fact]
        public void Obsolete_MasterPOS_reads_positions_and_discount_from_its_lines_and_checks_them_against_the_total()
        {
            var device = Receipt("Хлеб", "75.25;2;1;150.50", "Молоко", "40.00;1;1;40.00", "СКИДКА;10.50");
            Assert.IsType<Shtrih7ObsoleteMasterPos>(device.Interceptors.Interceptors.Single());
            // Close succeeds because the lines add up to 150.50 + 40.00 − 10.50 = 180.00, the
            // single position's total.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 18000));
            Assert.Equal(new[] { "Хлеб 2×75.25", "Молоко 1×40.00" }, device.DeviceState.LastReceipt.OfType<SaleItem>()
                .Select(item => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:0.###}×{2:0.00}", item.Text, item.Quantity, item.Price)));
            Assert.Equal(-10.50m, device.DeviceState.LastReceipt.OfType<AdjustmentItem>().Single().Amount);
        }

        [Fact]
        public void Obsolete_MasterPOS_refuses_a_total_its_lines_do_not_make_and_a_tax_line_whose_sum_it_cannot_read()
        {
            var device = Receipt("Хлеб", "75.25;2;1;150.50");
            // Only 150.50 is found in the lines against the 180.00 total, so the close is refused
            // with 0x33.
            Assert.Equal(new byte[] { 0x85, 0x33 }, Close(device, 18000));
            // строка налога: в её шаблоне нет групп суммы и ставки
            Assert.Equal(new byte[] { 0x17, 0x33 }, Line(device, "1;ПРИХОД"));
        }
    }

    /// <summary>Касса с перехватчиком MasterPOS + Mellerix</summary>
    public sealed class MellerixCashboxFixture : CashboxFixture
    {
        public MellerixCashboxFixture()
            : base(InterceptorType.MasterPOSAndMellerix)
        {
        }
    }

    /// <summary>MasterPOS + Mellerix: после документа номер чека, время, регистрационный и заводской номер — в таблице 2, поля 20–23</summary>
    [Collection("Print module data")]
    public class MellerixCommandTests : IClassFixture<MellerixCashboxFixture>
    {
        private readonly MellerixCashboxFixture _cashbox;

        public MellerixCommandTests(MellerixCashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        private string Field(byte number)
        {
            // The bytes after the fixed prefix select table 2, and the last byte is the field
            // number written as two hex digits.
            var reply = _cashbox.Send("1F 1E 00 00 00 02 02 00 " + number.ToString("X2"));
            Assert.Equal(new byte[] { 0x1F, 0 }, reply.Take(2).ToArray());
            // The value field is the reply after the command byte and result byte, decoded from
            // code page 1251 with its trailing NUL and space padding trimmed.
            return Encoding.GetEncoding(1251).GetString(reply.Skip(2).ToArray()).TrimEnd('\0', ' ');
        }

        [Fact]
        public void Mellerix_writes_the_last_receipt_into_table_2_for_the_POS_to_read()
        {
            // Adds 2 × 150.50 (D0 07 and CA 3A) with a five-byte ASCII name.
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send("80 1E 00 00 00 D0 07 00 00 00 CA 3A 00 00 00 01 01 00 00 00 42 72 65 61 64"));
            var before = DateTime.Now;
            // Pays 400.00 (40 9C = 40000 hundredths); only the first three reply bytes are
            // compared because the change bytes are not zero.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E }, _cashbox.Send("85 1E 00 00 00 40 9C 00 00 00" + string.Concat(Enumerable.Repeat(" 00", 21))).Take(3).ToArray());
            var after = DateTime.Now;
            Assert.NotEmpty(Field(20));
            // время чека по 24-часовым часам
            Assert.Contains(Field(21), new[] { before.ToString("HHmm"), after.ToString("HHmm") });
            Assert.NotEmpty(Field(22));
            Assert.Equal(CashboxFixture.Cashbox, Field(23));
            // в таблице 2 только поля 20–23
            Assert.Equal(new byte[] { 0x1F, 0x33 }, _cashbox.Send("1F 1E 00 00 00 02 02 00 13"));
        }
    }
}
