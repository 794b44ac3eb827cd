/*
 * Sends the register's print commands to the shared cashbox, which runs with the File printer, and
 * checks what that printer appended to its output file in the data folder. The tests look at text
 * lines padded to 36 characters, bold and feed marks, `IMAGE` lines naming PNG files, and error
 * replies. `Send` counts the file's lines before each frame, so each check sees only that frame's
 * output even though the file keeps growing across tests. One test temporarily switches the
 * cashbox to a serial ESC/POS printer, restarting the cashbox to apply the change and again in
 * `finally` to restore the saved device settings.
 */
using System.IO;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Configuration.Printers;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using DradaRex.PrintModule.Devices.Enums;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Команды печати ФР на кассе, запущенной как из меню в трее, с принтером File: что получил принтер (файл в каталоге данных).
    /// </summary>
    [Collection("Print module data")]
    public class RegisterPrintTests : IClassFixture<CashboxFixture>
    {
        private readonly CashboxFixture _cashbox;
        /// <summary>
        /// The same output file `ReceiptTests` reads; both classes are in one collection.
        /// </summary>
        private readonly string _file = Path.Combine(TestFolder.Root, "#61769");

        public RegisterPrintTests(CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        /// <summary>Посылает кадр и возвращает ответ и строки, дописанные принтером</summary>
        private byte[] Send(string hex, out string[] printed)
        {
            // If no file exists yet, counting starts at 0, and a reply with no file gives an empty
            // `printed`.
            var before = File.Exists(_file) ? File.ReadAllLines(_file).Length : 0;
            var reply = _cashbox.Send(hex);
            printed = File.Exists(_file) ? File.ReadAllLines(_file).Skip(before).ToArray() : new string[0];
            return reply;
        }

        private static string Hex(string text)
        {
            // Windows-1251 bytes as spaced uppercase hex, so Cyrillic text reaches the register as
            // single bytes.
            return string.Join(" ", Encoding.GetEncoding(1251).GetBytes(text).Select(b => b.ToString("X2")));
        }

        [Fact]
        public void TextLines_ReachThePrinterInOrder()
        {
            string[] printed;
            Assert.Equal(new byte[] { 0x17, 0, 0x1E }, Send("17 1E 00 00 00 01 " + Hex("Первая строка"), out printed));
            // Printed lines are padded to 36 characters.
            Assert.Equal("Первая строка".PadRight(36), Assert.Single(printed));
            Assert.Equal(new byte[] { 0x12, 0, 0x1E }, Send("12 1E 00 00 00 01 " + Hex("Жирная"), out printed));
            // The marks are trimmed, but the text line is kept untrimmed so its padding is still
            // checked.
            Assert.Equal(new[] { "BOLD ON", "Жирная".PadRight(36), "BOLD OFF" }, printed.Select(line => line.Trim() == "Жирная" ? line : line.Trim()));
            Assert.Equal(new byte[] { 0x2F, 0, 0x1E }, Send("2F 1E 00 00 00 01 02 " + Hex("Шрифт 2"), out printed));
            Assert.Equal("Шрифт 2".PadRight(36), Assert.Single(printed));
        }

        [Fact]
        public void Graphics_LoadedLinesPrintAsAnImage()
        {
            string[] printed;
            // Forty bytes make one full graphics line; fewer are refused with 0x33.
            var line = string.Join(" ", Enumerable.Repeat("FF", 40));
            // Loading a graphics line prints nothing until a print command.
            Assert.Equal(new byte[] { 0xC0, 0, 0x1E }, Send("C0 1E 00 00 00 01 " + line, out printed));
            Assert.Empty(printed);
            // строка 2: только первая точка (младший бит первого байта) — левая точка изображения
            Assert.Equal(new byte[] { 0xC4, 0, 0x1E }, Send("C4 1E 00 00 00 02 00 01" + string.Concat(Enumerable.Repeat(" 00", 39)), out printed));
            Assert.Equal(new byte[] { 0xC1, 0, 0x1E }, Send("C1 1E 00 00 00 01 02", out printed));
            var image = Assert.Single(printed).Trim();
            Assert.StartsWith("IMAGE ", image);
            // The `IMAGE` line names a PNG saved in the data folder, without the extension.
            using (var bitmap = new System.Drawing.Bitmap(Path.Combine(TestFolder.Root, image.Substring(6) + ".png")))
            {
                Assert.Equal(2, bitmap.Height);
                Assert.Equal(System.Drawing.Color.Black.ToArgb(), bitmap.GetPixel(0, 1).ToArgb());
            }
            // C3 takes two-byte line numbers, 1 to 2 here.
            Assert.Equal(new byte[] { 0xC3, 0, 0x1E }, Send("C3 1E 00 00 00 01 00 02 00", out printed));
            Assert.StartsWith("IMAGE ", Assert.Single(printed).Trim());
            Assert.Equal(new byte[] { 0xC5, 0, 0x1E }, Send("C5 1E 00 00 00 03 00 " + line, out printed));
            Assert.StartsWith("IMAGE ", Assert.Single(printed).Trim());
        }

        [Fact]
        public void Barcode_PrintsAsAnImageWithItsDigitsAndCheckDigit()
        {
            string[] printed;
            // 123456789 (5 байт, младший первым): EAN-13 0001234567895
            Assert.Equal(new byte[] { 0xC2, 0, 0x1E }, Send("C2 1E 00 00 00 15 CD 5B 07 00", out printed));
            Assert.Equal(2, printed.Length);
            Assert.StartsWith("IMAGE ", printed[0].Trim());
            // Zero-padded digits plus the check digit, printed under the image.
            Assert.Equal("0001234567895", printed[1].Trim());
            // Only one of the five number bytes is sent.
            Assert.Equal(new byte[] { 0xC2, 0x33 }, Send("C2 1E 00 00 00 15 CD", out printed));
            // Password 0x63 is refused with 0x4F, and nothing is printed.
            Assert.Equal(new byte[] { 0xC2, 0x4F }, Send("C2 63 00 00 00 15 CD 5B 07 00", out printed));
            Assert.Empty(printed);
        }

        [Fact]
        public void Cliche_WrittenToTable4_PrintsItsSixLines()
        {
            string[] printed;
            // Table 4, row 01 00, field 1. The reply is two bytes, with no operator number.
            Assert.Equal(new byte[] { 0x1E, 0 }, Send("1E 1E 00 00 00 04 01 00 01 " + Hex("ТОО Ромашка"), out printed));
            Assert.Equal(new byte[] { 0x1E, 0 }, Send("1E 1E 00 00 00 04 02 00 01 " + Hex("г. Алматы"), out printed));
            Assert.Equal(new byte[] { 0x52, 0, 0x1E, 0, 1 }, Send("52 1E 00 00 00", out printed));
            // Rows that were not written print as blank 36-character lines, six lines in all.
            Assert.Equal(new[] { "ТОО Ромашка", "г. Алматы", "", "", "", "" }.Select(line => line.PadRight(36)), printed);
        }

        [Fact]
        public void DocumentHeader_PrintsTheHeaderAndTheNumberTheRegisterCounts()
        {
            string[] printed;
            // The header field is "СЧЁТ" (4 bytes) plus 26 zeros, 30 bytes in all, followed by 07
            // 00.
            var frame = "18 1E 00 00 00 " + Hex("СЧЁТ") + string.Concat(Enumerable.Repeat(" 00", 26)) + " 07 00";
            var first = Send(frame, out printed);
            Assert.Equal(new byte[] { 0x18, 0, 0x1E }, first.Take(3).ToArray());
            // The number is in reply bytes 3 and 4, little-endian.
            var number = first[3] | first[4] << 8;
            Assert.Equal(new[] { "СЧЁТ".PadRight(36), ("№ " + number.ToString("D4")).PadRight(36) }, printed);
            var second = Send(frame, out printed);
            // The same frame sent again gives the next number, so the printed number follows the
            // register's counter.
            Assert.Equal(number + 1, second[3] | second[4] << 8);
            Assert.Equal(("№ " + (number + 1).ToString("D4")).PadRight(36), printed[1]);
            Assert.Equal(new byte[] { 0x18, 0x4F }, Send(frame.Replace("18 1E", "18 63"), out printed));
            Assert.Empty(printed);
        }

        [Fact]
        public void FeedCutAndDrawer_ReachThePrinter()
        {
            string[] printed;
            // Flag 02 with 3 lines gives a single "FEED 3" mark.
            Assert.Equal(new byte[] { 0x29, 0, 0x1E }, Send("29 1E 00 00 00 02 03", out printed));
            Assert.Equal("FEED 3", Assert.Single(printed).Trim());
            // только контрольная лента: чековая не протягивается
            Assert.Equal(new byte[] { 0x29, 0, 0x1E }, Send("29 1E 00 00 00 01 03", out printed));
            Assert.Empty(printed);
            // The cut and drawer replies are checked, but their output is not.
            Assert.Equal(new byte[] { 0x25, 0, 0x1E }, Send("25 1E 00 00 00 00", out printed));
            Assert.Equal(new byte[] { 0x28, 0, 0x1E }, Send("28 1E 00 00 00 00", out printed));
            Assert.Equal(new byte[] { 0x28, 0x4F }, Send("28 63 00 00 00 00", out printed));
        }

        [Fact]
        public void EscPosPrinter_GetsTheLineTheDrawerPulseAndTheCut()
        {
            // Settings come from the manager's current instance; `Restart` saves them back.
            var settings = SettingsManagerAccessor.CurrentManager.ykqwjp();
            var cashbox = settings.Cashboxes[CashboxFixture.Cashbox];
            // The current devices are kept so `finally` can put them back.
            var file = cashbox.Devices;
            using (var printer = new CapturedPrinter("escpos"))
            {
                cashbox.Devices = new DevicesConfiguration { Printer = new PrinterConfiguration { Type = PrinterTypeEnum.SerialEscPosPrinter, Properties = new SerialEscPosPrinterSettings { Connection = printer.Connection, Model = new EpsonTMModelDescription() } } };
                try
                {
                    // A restart is needed before the cashbox uses the new printer.
                    Restart(settings);
                    Assert.Equal(new byte[] { 0x17, 0, 0x1E }, _cashbox.Send("17 1E 00 00 00 02 " + Hex("Hello")));
                    Assert.Equal(new byte[] { 0x28, 0, 0x1E }, _cashbox.Send("28 1E 00 00 00 01"));
                    Assert.Equal(new byte[] { 0x25, 0, 0x1E }, _cashbox.Send("25 1E 00 00 00 00"));
                    string text = "";
                    // Polls up to 30 times, 100 ms apart, until the GS V cut appears, since the
                    // printer's bytes can arrive after the replies.
                    for (int i = 0; i < 30 && !text.Contains("\x1dV"); i++, System.Threading.Thread.Sleep(100))
                        text = Encoding.ASCII.GetString(printer.Bytes);
                    // ESC p 1 is the drawer pulse on pin 1, and GS V is the cut.
                    int line = text.IndexOf("Hello"), drawer = text.IndexOf("\x1bp\x01"), cut = text.LastIndexOf("\x1dV");
                    Assert.True(line >= 0 && line < drawer && drawer < cut);
                }
                finally
                {
                    // Restores the File printer even if an assertion failed, so later tests print
                    // to the file again.
                    cashbox.Devices = file;
                    Restart(settings);
                }
            }
        }

        private void Restart(ApplicationSettings settings)
        {
            SettingsManagerAccessor.CurrentManager.SaveApplicationSettings(settings);
            _cashbox.Service.StopCashbox(CashboxFixture.Cashbox);
            // Stops and starts the cashbox; the start must succeed.
            Assert.True(_cashbox.Service.TryStartCashbox(CashboxFixture.Cashbox));
        }

        [Fact]
        public void PrintErrors_FontAndGraphicsOutOfRangeAndMissingParameters()
        {
            string[] printed;
            // шрифт вне таблицы шрифтов ФР (1–7)
            Assert.Equal(new byte[] { 0x2F, 0x33, 0x1E }, Send("2F 1E 00 00 00 01 09 41", out printed));
            Assert.Equal(new byte[] { 0x2F, 0x33, 0x1E }, Send("2F 1E 00 00 00 01 00 41", out printed));
            // строки графики 0 и за 1200, конец раньше начала
            Assert.Equal(new byte[] { 0xC1, 0x33, 0x1E }, Send("C1 1E 00 00 00 00 01", out printed));
            Assert.Equal(new byte[] { 0xC4, 0x33, 0x1E }, Send("C4 1E 00 00 00 B1 04 " + string.Join(" ", Enumerable.Repeat("00", 40)), out printed));
            Assert.Equal(new byte[] { 0xC3, 0x33, 0x1E }, Send("C3 1E 00 00 00 02 00 01 00", out printed));
            Assert.Empty(printed);
            // данных графики меньше 40 байт, тип отрезки не 0 и не 1
            Assert.Equal(new byte[] { 0xC0, 0x33, 0x1E }, Send("C0 1E 00 00 00 01 FF", out printed));
            // Cut type 2 is refused, while type 1 on the next line is accepted.
            Assert.Equal(new byte[] { 0x25, 0x33, 0x1E }, Send("25 1E 00 00 00 02", out printed));
            Assert.Equal(new byte[] { 0x25, 0, 0x1E }, Send("25 1E 00 00 00 01", out printed));
            // неверный пароль; пароль длиннее двух байт не обрезается
            Assert.Equal(new byte[] { 0x17, 0x4F, 0 }, Send("17 63 00 00 00 01 41", out printed));
            // 1E 00 01 00 reads as 65566, not 30, so it is refused although its low two bytes are
            // 30.
            Assert.Equal(new byte[] { 0x17, 0x4F, 0 }, Send("17 1E 00 01 00 01 41", out printed));
        }

        [Fact]
        public void ClosedReceipt_IsLaidOutOnThePrinter_AndACancelledOneIsMarked()
        {
            string[] printed;
            Send("8D 1E 00 00 00 00", out printed);
            // Quantity D0 07 is 2000, that is 2.000; price CA 3A is 15050, that is 150.50.
            Send("80 1E 00 00 00 D0 07 00 00 00 CA 3A 00 00 00 01 01 00 00 00 " + Hex("Bread"), out printed);
            // Positions are not printed until the receipt closes.
            Assert.Empty(printed);
            // E8 03 is a 10.00 discount.
            Send("86 1E 00 00 00 E8 03 00 00 00 00 00 00 00 " + Hex("Скидка клиента"), out printed);
            // 40 9C is 40000, so 400.00 cash, followed by 21 zero bytes.
            var close = Send("85 1E 00 00 00 40 9C 00 00 00 " + string.Join(" ", Enumerable.Repeat("00", 21)), out printed);
            Assert.Equal(new byte[] { 0x85, 0, 0x1E }, close.Take(3).ToArray());
            // позиция, итог, оплата наличными, фискальный признак, отметка ФП — в порядке раскладки, затем шапка следующего чека
            var lines = printed.Select(line => line.Trim()).ToList();
            int item = lines.IndexOf("Bread"), discount = lines.FindIndex(line => line.StartsWith("Скидка клиента")), total = lines.FindIndex(line => line.StartsWith("TOTAL")), cash = lines.FindIndex(line => line.Contains("CASH")),
                sign = lines.FindIndex(line => line.StartsWith("FiscalSign")), fp = lines.FindIndex(line => line.Contains("FP"));
            // The message lists every line so a failed order can be read.
            Assert.True(item >= 0 && item < discount && discount < total && total < cash && cash < sign && sign < fp, string.Join("\n", lines));
            // A BIN or IIN line after the FP mark belongs to the next receipt's header.
            Assert.Contains(lines.Skip(fp), line => line.StartsWith("BIN") || line.StartsWith("IIN"));
            Send("8D 1E 00 00 00 00", out printed);
            // Quantity 1.000 at 1.00 (price bytes 64 00).
            Send("80 1E 00 00 00 E8 03 00 00 00 64 00 00 00 00 01 01 00 00 00 " + Hex("Tea"), out printed);
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, Send("88 1E 00 00 00", out printed));
            var canceled = DradaRex.Resources.CommonResource.CheckCanceled.ToUpper();
            // The cancel mark is centred in 36 columns of stars, with any odd star on the right.
            // For example, a 15-character mark gets 10 stars on the left and 11 on the right.
            Assert.Equal(new string('*', (36 - canceled.Length) / 2) + canceled + new string('*', 36 - canceled.Length - (36 - canceled.Length) / 2), Assert.Single(printed));
        }
    }
}
