/*
 * Drives a running cashbox through the shared `CashboxFixture` the way a POS program would: hex
 * frames go in, and the tests check the register's reply bytes, its money registers, the File
 * printer's output and the cloud stub's shift totals and stored checks. The fixture is shared by
 * the class, so register and cloud state carry over from test to test. That is why the cloud
 * checks compare a value read before the receipt with one read after, and why tests that open a
 * receipt close or cancel it. Two tests call `DuplicatePrinter` and `CheckFormation` directly,
 * without the fixture.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Entities.Sale;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Чеки на кассе, запущенной из службы касс: кадры POS-программы, ответы ФР, регистры и чеки в заглушке облака.
    /// Виды оплат ФР: 1 — наличные, 2 — карта (настройка кассы PaymentsMapping).
    /// </summary>
    [Collection("Print module data")]
    public class ReceiptTests : IClassFixture<CashboxFixture>
    {
        /// <summary>
        /// One running cashbox for every test in the class. Receipts, registers and cloud totals
        /// persist between tests.
        /// </summary>
        private readonly CashboxFixture _cashbox;

        public ReceiptTests(CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        private byte[] Send(string hex)
        {
            return _cashbox.Send(hex);
        }

        private static string Hex(params byte[][] parts)
        {
            // Flattens the byte groups into uppercase two-digit hex joined by spaces, the text
            // frame format `_cashbox.Send` takes.
            return string.Join(" ", parts.SelectMany(part => part).Select(b => b.ToString("X2")));
        }

        private static byte[] Number(decimal value, int count)
        {
            // Little-endian, `count` bytes, taken from the value cast to `ulong`, so any fraction
            // is dropped. Example: 150.50 × 100 = 15050 gives CA 3A 00 00 00.
            return Enumerable.Range(0, count).Select(i => (byte)((ulong)value >> (8 * i))).ToArray();
        }

        /// <summary>
        /// Operator password 30, little-endian. Successful replies echo 0x1E as the operator
        /// number.
        /// </summary>
        private static readonly byte[] Password = { 0x1E, 0, 0, 0 };

        /// <summary>Позиция (0x80–0x84): количество ×1000, цена в копейках, отдел, налоговая группа, текст</summary>
        private static string Item(byte code, decimal quantity, decimal price, byte department, byte tax, string text)
        {
            // Quantity 0.5 becomes 500 (F4 01 00 00 00) and price 99.99 becomes 9999. The three
            // zero bytes follow the tax group, and the ASCII text is not padded.
            return Hex(new[] { code }, Password, Number(quantity * 1000, 5), Number(price * 100, 5), new[] { department, tax, (byte)0, (byte)0, (byte)0 }, Encoding.ASCII.GetBytes(text));
        }

        /// <summary>Закрытие чека (0x85): наличные, оплата вида 2, виды 3 и 4, скидка в сотых долях процента, налоги, текст</summary>
        private static string Close(decimal cash, decimal card, decimal discountPercent = 0)
        {
            // Close(200, 160) sends cash 20000 (20 4E 00 00 00) and card 16000 (80 3E 00 00 00). A
            // 10 % discount goes in as 1000 (E8 03).
            return Hex(new byte[] { 0x85 }, Password, Number(cash * 100, 5), Number(card * 100, 5), new byte[10], Number(discountPercent * 100, 2), new byte[4], Encoding.ASCII.GetBytes("Thanks"));
        }

        /// <summary>Сумма из 5 байтов ответа после кода, ошибки и оператора</summary>
        private static decimal Money(byte[] reply)
        {
            // Reads every byte after the third as one little-endian number in kopecks. For
            // example, 35100 gives 351.00.
            return reply.Skip(3).Select((b, i) => b * (decimal)Math.Pow(256, i)).Sum() / 100;
        }

        /// <summary>Итоги смены кассы в облаке</summary>
        private JObject CloudShift()
        {
            using (var client = new WebClient { BaseAddress = _cashbox.CloudUrl, Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Logs in to the cloud stub first; the returned token is required by
                // `GetMobileState`.
                var token = JObject.Parse(client.UploadString("/api/user/auth", "{\"Login\":\"cashier\",\"Password\":\"secret\"}"))["Data"]["Token"];
                // The JSON content type is set again before the second upload.
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return (JObject)JObject.Parse(client.UploadString("/Cashbox/GetMobileState", "{\"Token\":\"" + token + "\",\"CashboxUniqueNumber\":\"SWK00001\"}"))["Data"];
            }
        }

        /// <summary>Чеки кассы, сохранённые облаком</summary>
        private JArray CloudChecks()
        {
            // Returns every stored check for the cashbox. The tests take `Last()` as the receipt
            // they just closed.
            using (var client = new WebClient { BaseAddress = _cashbox.CloudUrl, Encoding = Encoding.UTF8 })
                return JArray.Parse(client.DownloadString("/api/check?cashbox=SWK00001"));
        }

        [Fact]
        public void SaleReceipt_ClosedWithCashAndCard_IsRegisteredInTheCloud_AndInTheRegisters()
        {
            var before = CloudShift();
            // 8D with type byte 00 opens a sale receipt.
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, Send("8D 1E 00 00 00 00"));
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 2, 150.50m, 1, 1, "Bread")));
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 0.5m, 99.99m, 2, 2, "Milk")));
            // Bread comes to 2 × 150.50 = 301.00. Milk is 0.5 × 99.99 = 49.995, which comes to
            // 50.00 in the subtotal, so the total is 351.00.
            Assert.Equal(351.00m, Money(Send("89 1E 00 00 00")));
            var close = Send(Close(200, 160));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E }, close.Take(3).ToArray());
            // Change is 200 + 160 − 351 = 9.00, returned after the operator byte.
            Assert.Equal(9.00m, Money(close));
            var bread = CloudChecks().Last()["Positions"][0];                                  // группа 1: НДС 12 %
            // Register tax group 1 arrives in the cloud as tax type 100 at 12 %.
            Assert.Equal((100, 12m), ((int)bread["TaxType"], (decimal)bread["TaxPercent"]));

            var shift = CloudShift();
            Assert.Equal((int)before["Sell"]["Count"] + 1, (int)shift["Sell"]["Count"]);
            var payments = shift["Sell"]["PaymentsByTypesApiModel"].ToDictionary(p => (int)p["Type"], p => (decimal)p["Sum"]);
            // The register's payment kind 2 (card) shows up in the cloud under type 1.
            Assert.Equal(160m, payments[1]);                                                   // карта
            // 301.00 × 12 / 112 = 32.25 exactly.
            Assert.Equal((decimal)before["Sell"]["VAT"] + 32.25m, (decimal)shift["Sell"]["VAT"]);  // 12 % в 301.00 группы 1, 0 % группы 2
            // 200 cash less 9.00 change leaves 191 in the drawer.
            Assert.Equal((decimal)before["SumInCashbox"] + 191m, (decimal)shift["SumInCashbox"]); // наличные без сдачи
            // денежный регистр 241 — наличность в кассе
            Assert.Equal(191m, Money(Send("1A 1E 00 00 00 F1")));
        }

        [Fact]
        public void Reprint_PrintsADuplicateOfTheLastClosedReceipt_AndNotOfAnOpenOne()
        {
            // The File printer's output; the test reads only the lines appended after `before`.
            var file = System.IO.Path.Combine(TestFolder.Root, "#61769");
            // A sale with no 8D before it opens the receipt itself.
            Send(Item(0x80, 3, 2.50m, 1, 1, "Copy"));
            Assert.Equal(new byte[] { 0x8C, 0x73 }, Send("8C 1E 00 00 00"));                   // чек открыт
            Send(Close(10, 0));
            // If the file does not exist yet, counting starts at 0.
            var before = System.IO.File.Exists(file) ? System.IO.File.ReadAllLines(file).Length : 0;
            Assert.Equal(new byte[] { 0x8C, 0 }, Send("8C 1E 00 00 00"));
            var printed = System.IO.File.ReadAllLines(file).Skip(before).Select(line => line.Trim()).ToArray();
            // дубликат: чек, как его разложила раскладка кассы, между отметками дубликата (разделитель строк — скрытая строка)
            Assert.Equal("-------------DUPLICATE--------------", printed.First());
            Assert.Contains("Copy", printed);
            Assert.Contains(printed, line => line.StartsWith("TOTAL"));
            // The closing duplicate mark follows the hidden line on the same printed line.
            Assert.StartsWith("#58468-------------DUPLICATE", printed.Last());
        }

        [Fact]
        public void Duplicate_PrintsEachLineInItsFont_AndRefusesFontsThatDoNotMatchTheLines()
        {
            // Both delegates do nothing, so the output lands only in the capture's `Text` and
            // `Commands` buffers.
            var capture = new Core.TextCapturePrinter(new Core.CashboxReceiptPrinter(() => null, pin => { }));
            var receipt = new Core.ReceiptContext(new Core.ReceiptPrinter(new Core.PrintContent(capture), new Core.CheckModel(() => null), new Core.PrintSessionState()));
            // Two text lines with two font lines, one font per text line.
            Core.DuplicatePrinter.PrintDuplicate(receipt, new Core.CookedDocument { Text = "A\nB\n", Commands = "Bold\nDoubleWidth\n" });
            Assert.Equal(new[] { "-------------DUPLICATE--------------#58468A", "B", "#58468-------------DUPLICATE--------------" }, TextHelper.SplitLines(capture.Text.ToString().TrimEnd()));
            // шрифт первой строки склеен со скрытой строкой: такого шрифта нет — шрифт по умолчанию
            Assert.Equal(new[] { "Default", "DoubleWidth", "Default" }, TextHelper.SplitLines(capture.Commands.ToString().TrimEnd()));
            // Two text lines but only one font line, so the font count does not match the line
            // count; `Assert.Throws` needs exactly `Exception`.
            Assert.Throws<Exception>(() => Core.DuplicatePrinter.PrintDuplicate(receipt, new Core.CookedDocument { Text = "A\nB", Commands = "Bold" }));
        }

        [Fact]
        public void ReturnReceipt_Storno_Cancel_AndTheStatesTheyNeed()
        {
            // чек возврата продажи: позиция, сторно, закрытие наличными
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, Send("8D 1E 00 00 00 02"));
            // A sale is refused with 0x73 while the return receipt is open.
            Assert.Equal(new byte[] { 0x80, 0x73 }, Send(Item(0x80, 1, 10, 1, 1, "Bread")));   // продажа в чеке возврата
            // Return sale 3 × 10 = 30.
            Assert.Equal(new byte[] { 0x82, 0, 0x1E }, Send(Item(0x82, 3, 10, 1, 1, "Bread")));
            // Storno of one item at 10 takes the total to 20, as the subtotal shows.
            Assert.Equal(new byte[] { 0x84, 0, 0x1E }, Send(Item(0x84, 1, 10, 1, 1, "Bread")));
            Assert.Equal(new byte[] { 0x84, 0x5E }, Send(Item(0x84, 1, 55, 1, 1, "Other")));   // такой позиции нет
            Assert.Equal(20m, Money(Send("89 1E 00 00 00")));
            Assert.Equal(new byte[] { 0x8D, 0x73 }, Send("8D 1E 00 00 00 00"));                 // чек уже открыт
            var close = Send(Close(20, 0));
            // Cash 20 equals the total 20, so the five change bytes are all zero.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, close);

            // аннулирование открытого чека; после него подытог и закрытие — не в том режиме
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 1, 5, 1, 1, "Tea")));   // продажа открывает чек
            // Cancelling the open receipt succeeds.
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, Send("88 1E 00 00 00"));
            // No receipt is open any more, so subtotal, close and a second cancel are all refused
            // with 0x73.
            Assert.Equal(new byte[] { 0x89, 0x73 }, Send("89 1E 00 00 00"));
            Assert.Equal(new byte[] { 0x85, 0x73 }, Send(Close(5, 0)));
            Assert.Equal(new byte[] { 0x88, 0x73 }, Send("88 1E 00 00 00"));
        }

        [Fact]
        public void ShortStatus_CountsTheOperationsOfTheOpenReceipt_AndZeroAfterTheClose()
        {
            Send(Item(0x80, 2, 10, 1, 1, "Bread"));
            Send(Item(0x80, 1, 5, 1, 1, "Tea"));
            Assert.Equal(new byte[] { 0x84, 0, 0x1E }, Send(Item(0x84, 1, 10, 1, 1, "Bread")));
            // Two sales plus one storno count as three operations; byte 7 of the 0x10 reply holds
            // that count.
            Assert.Equal(3, Send("10 1E 00 00 00")[7]);                                         // число операций в чеке
            // 2 × 10 + 5 − 10 = 15, paid exactly.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Send(Close(15, 0)));
            Assert.Equal(0, Send("10 1E 00 00 00")[7]);
        }

        [Fact]
        public void Close_RefusesTooLittleMoney_AndCardAboveTheTotal_AndTakesTheDiscountOffTheTotal()
        {
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 1, 100, 1, 1, "Bread")));
            // 50 + 40 = 90 is short of the 100 total.
            Assert.Equal(new byte[] { 0x85, 0x45 }, Send(Close(50, 40)));
            // 120 is enough money, but card alone may not exceed the total, so the error is 0x4D,
            // not 0x45.
            Assert.Equal(new byte[] { 0x85, 0x4D }, Send(Close(0, 120)));
            // Card exactly equal to the total is accepted.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Send(Close(0, 100)));

            // скидка 10 % на чек: к оплате 90, облако считает тот же итог
            var before = (decimal)CloudShift()["SumInCashbox"];
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 1, 100, 1, 1, "Bread")));
            // 10 % off 100 leaves 90, so 89 is short.
            Assert.Equal(new byte[] { 0x85, 0x45 }, Send(Close(89, 0, 10)));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Send(Close(90, 0, 10)));
            Assert.Equal(before + 90, (decimal)CloudShift()["SumInCashbox"]);

            // облако отказывает (возврат больше наличных в кассе): ошибка 03, чек остаётся открытым
            Assert.Equal(new byte[] { 0x82, 0, 0x1E }, Send(Item(0x82, 1, 99999, 1, 1, "Bread")));
            Assert.Equal(new byte[] { 0x85, 0x03 }, Send(Close(99999, 0)));
            // The cancel succeeds, which shows the refused receipt stayed open, and it leaves no
            // receipt open for later tests.
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, Send("88 1E 00 00 00"));
        }

        /// <summary>Скидка/наценка (0x86, 0x87, сторно 0x8A, 0x8B): сумма в копейках, налоговые группы, текст</summary>
        private static string Modifier(byte code, decimal sum, byte tax = 0)
        {
            // Layout: code, password, sum in kopecks over 5 bytes, then the tax group byte
            // followed by three zero bytes, then ASCII text.
            return Hex(new[] { code }, Password, Number(sum * 100, 5), new byte[] { tax, 0, 0, 0 }, Encoding.ASCII.GetBytes("Promo"));
        }

        [Fact]
        public void DiscountsAndMarkups_ChangeTheTotal_AndReachTheCloud()
        {
            Assert.Equal(new byte[] { 0x86, 0x73 }, Send(Modifier(0x86, 10)));                  // чек не открыт
            var before = (decimal)CloudShift()["SumInCashbox"];
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 1, 100, 1, 1, "Bread")));
            // 100 − 10 = 90.
            Assert.Equal(new byte[] { 0x86, 0, 0x1E }, Send(Modifier(0x86, 10)));
            Assert.Equal(90m, Money(Send("89 1E 00 00 00")));
            // A markup of 5 takes the total to 95.
            Assert.Equal(new byte[] { 0x87, 0, 0x1E }, Send(Modifier(0x87, 5)));
            Assert.Equal(95m, Money(Send("89 1E 00 00 00")));
            // Reversing the 10 discount adds it back: 95 + 10 = 105.
            Assert.Equal(new byte[] { 0x8A, 0, 0x1E }, Send(Modifier(0x8A, 10)));             // сторно скидки
            Assert.Equal(105m, Money(Send("89 1E 00 00 00")));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Send(Close(105, 0)));
            Assert.Equal(before + 105, (decimal)CloudShift()["SumInCashbox"]);
        }

        [Fact]
        public void Discount_ReachesTheCloud_WithItsTaxAndText_AndTheVatIsThatMuchLess()
        {
            var before = (decimal)CloudShift()["Sell"]["VAT"];
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 2, 25, 1, 1, "Bread")));
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Send(Item(0x80, 1, 70, 2, 2, "Milk")));
            // A 10.00 discount in tax group 1; the total becomes 50 + 70 − 10 = 110.
            Assert.Equal(new byte[] { 0x86, 0, 0x1E }, Send(Modifier(0x86, 10, 1)));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Send(Close(110, 0)));
            // 12 % группы 1: 5.36 в 50.00, 1.07 в скидке 10.00; группа 2 — 0 %
            var discount = CloudChecks().Last()["Modifiers"].Single();
            Assert.Equal("Promo", (string)discount["Text"]);
            // The discount's tax reaches the cloud as a negative amount.
            Assert.Equal(-1.07m, (decimal)discount["Tax"]);
            // 5.36 − 1.07 = 4.29.
            Assert.Equal(before + 4.29m, (decimal)CloudShift()["Sell"]["VAT"]);
        }

        [Fact]
        public void TwoTaxesOfOnePosition_EachFullCostIsTheAmountLessTheOtherTax()
        {
            // 132.00 с налогами 10 % и 20 %: 12.00 берётся из 132.00, 20.00 — из оставшихся 120.00
            var items = new[] { new SaleSchemeItem { VATRate = 10 }, new SaleSchemeItem { VATRate = 20 } };
            // The amount and the base passed in are both 132.
            CheckFormation.TakeVATOffExcludingAmount(132m, 132m, items);
            Assert.Equal(new[] { 12m, 20m }, items.Select(x => x.VATPrice));
            // 112 is 132 less the second tax's 20.00, and 120 is 132 less the first tax's 12.00.
            Assert.Equal(new[] { 112m, 120m }, items.Select(x => x.ItemFullCost));
        }

        [Fact]
        public void ExtendedCommands_UnconfirmedDocuments_Tlv_MarkBinding()
        {
            // The reply is two command bytes, error 0 and two more zero bytes.
            Assert.Equal(new byte[] { 0xFF, 0x3F, 0, 0, 0 }, Send("FF 3F 1E 00 00 00"));
            // TLV tag BE 04 (1214), length 01 00, one value byte.
            Assert.Equal(new byte[] { 0xFF, 0x4D, 0 }, Send("FF 4D 1E 00 00 00 BE 04 01 00 31"));
            // код маркировки приходит с длиной и в обратном порядке байтов; ответ — длина и код
            Assert.Equal(new byte[] { 0xFF, 0x67, 0, 3, 0x43, 0x42, 0x41 }, Send("FF 67 1E 00 00 00 03 41 42 43"));
            // The declared length is 5, but only three code bytes follow, so the reply is 0x33.
            Assert.Equal(new byte[] { 0xFF, 0x67, 0x33 }, Send("FF 67 1E 00 00 00 05 41 42 43"));
        }
    }
}
