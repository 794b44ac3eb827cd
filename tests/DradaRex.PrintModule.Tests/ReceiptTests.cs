using System;
using System.Linq;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Чек на кассе, запущенной из службы касс: кадры POS-программы, ответы ФР, чеки в заглушке облака.
    /// </summary>
    [Collection("Print module data")]
    public class ReceiptTests : IClassFixture<CashboxFixture>
    {
        private readonly CashboxFixture _cashbox;

        public ReceiptTests(CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        /// <summary>Позиция: пароль 30, количество ×1000, цена в копейках, отдел, налоговые группы, текст</summary>
        private static string Item(byte code, decimal quantity, decimal price, byte department, byte tax, string text)
        {
            var bytes = new[] { code, (byte)0x1E, (byte)0, (byte)0, (byte)0 }
                .Concat(Number((ulong)(quantity * 1000), 5)).Concat(Number((ulong)(price * 100), 5))
                .Concat(new[] { department, tax, (byte)0, (byte)0, (byte)0 })
                .Concat(System.Text.Encoding.ASCII.GetBytes(text));
            return string.Join(" ", bytes.Select(b => b.ToString("X2")));
        }

        private static byte[] Number(ulong value, int count)
        {
            return Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * i))).ToArray();
        }

        private static decimal Total(byte[] reply)
        {
            return reply.Skip(3).Take(5).Select((b, i) => (decimal)b * (ulong)(1L << (8 * i))).Sum() / 100;
        }

        [Fact]
        public void SaleReceipt_Storno_Subtotal_Cancel()
        {
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, _cashbox.Send("8D 1E 00 00 00 00"));
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send(Item(0x80, 2, 150.50m, 1, 1, "Bread")));
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send(Item(0x80, 0.5m, 99.99m, 2, 2, "Milk")));
            Assert.Equal(351.00m, Total(_cashbox.Send("89 1E 00 00 00")));
            Assert.Equal(new byte[] { 0x84, 0, 0x1E }, _cashbox.Send(Item(0x84, 1, 150.50m, 1, 1, "Bread")));
            Assert.Equal(200.50m, Total(_cashbox.Send("89 1E 00 00 00")));
            Assert.Equal(new byte[] { 0x84, 0x5E }, _cashbox.Send(Item(0x84, 1, 10m, 1, 1, "None")));
            Assert.Equal(new byte[] { 0x8D, 0x73 }, _cashbox.Send("8D 1E 00 00 00 00"));
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, _cashbox.Send("88 1E 00 00 00"));
            Assert.Equal(new byte[] { 0x89, 0x73 }, _cashbox.Send("89 1E 00 00 00"));
        }
    }
}
