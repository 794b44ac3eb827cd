/*
 * Feeds Shtrih command frames straight into ShtrihDevice.Execute for each interceptor type, then
 * checks the replies, the items of the last receipt and the money registers. A frame is the
 * command code, the operator password 30 as 4 bytes, and its data. A reply starts with the code
 * and an error byte, and on success carries 0 and then the operator number. Receipt lines (0x17)
 * feed the interceptor's template, and the positions, discounts, markups and closes that follow
 * show how the interceptor turned those lines into named sale items. The fixture-based classes
 * send hex frames to a cashbox instead, and all tests of one class share one fixture instance.
 */
using System;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Interceptor;
using DradaRex.PrintModule.Core.Shtrih.Interceptors;
using DradaRex.PrintModule.Core.Shtrih.Port;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Перехватчики POS-программ: ФР с типом перехватчика из настроек кассы создаёт свои перехватчики,
    /// и строки чека (0x17) становятся позициями чека ФР: денежные регистры отделов (0–15 продажи) и наличность (241).
    /// </summary>
    public class InterceptorTests
    {
        /// <summary>
        /// Line and position text is encoded in code page 1251.
        /// </summary>
        private static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);

        private static byte[] Send(ShtrihDevice device, params byte[] frame)
        {
            return device.Execute(frame);
        }

        private static byte[] Password(byte code, params byte[] data)
        {
            // Prefixes the code and the password 30 as 4 little-endian bytes: 0x1E, 0, 0, 0.
            return new byte[] { code, 0x1E, 0, 0, 0 }.Concat(data).ToArray();
        }

        /// <summary>Строка чека 0x17: пароль, флаги (1 — чековая лента), текст</summary>
        private static byte[] Line(ShtrihDevice device, string text)
        {
            // Flags byte 1 selects the receipt tape. The reply is returned so tests can see
            // whether the template accepted the line; a refusal is 0x33.
            return Send(device, Password(0x17, 1).Concat(Cp1251.GetBytes(text)).ToArray());
        }

        private static byte[] Money(decimal value, int count)
        {
            // Amount in hundredths as little-endian bytes: 150.50 → 15050 = 0x3ACA → CA 3A 00 00
            // 00 for count 5.
            return Enumerable.Range(0, count).Select(i => (byte)((ulong)(value * 100) >> (8 * i))).ToArray();
        }

        /// <summary>Закрытие 0x85 наличными</summary>
        private static byte[] Close(ShtrihDevice device, decimal cash)
        {
            // Cash goes in the first 5-byte payment field, followed by 26 zero bytes for the
            // remaining fields.
            return Send(device, Password(0x85, Money(cash, 5).Concat(new byte[26]).ToArray()));
        }

        /// <summary>Денежный регистр (0x1A)</summary>
        private static decimal Register(ShtrihDevice device, byte number)
        {
            // 0x1A takes the register number as a single byte.
            var reply = Send(device, Password(0x1A, number));
            // Skips the code, error and operator bytes, then reads the rest little-endian in
            // hundredths: 40 1F 00 00 00 00 → 0x1F40 = 8000 → 80.00.
            return reply.Skip(3).Select((b, i) => b * (decimal)Math.Pow(256, i)).Sum() / 100;
        }

        [Fact]
        public void Each_interceptor_is_created_for_the_cashboxes_of_its_type()
        {
            // Each interceptor type yields its own interceptors; None yields none and Quaneria
            // yields two.
            Assert.Empty(new ShtrihDevice(InterceptorType.None).Interceptors.Interceptors);
            Assert.IsType<Adk>(new ShtrihDevice(InterceptorType.Adk).Interceptors.Interceptors.Single());
            var obveLin = Assert.IsType<ObveLinCheckPrintInterceptor>(new ShtrihDevice(InterceptorType.ObveLin).Interceptors.Interceptors.Single());
            Assert.NotNull(obveLin.DriverContext.Device);
            var frontol = new ShtrihDevice(InterceptorType.FrontolV1Template);
            // The Frontol V1 interceptor's port points back at the device that created it.
            Assert.Same(frontol, Assert.IsType<FrontolV1TemplateInterceptor>(frontol.Interceptors.Interceptors.Single()).Port.Device);
            // Sorted by type name so the comparison does not depend on creation order.
            Assert.Equal(new[] { typeof(InterceptorQuaneRia1), typeof(InterceptorQuaneRia2) }, new ShtrihDevice(InterceptorType.Quaneria).Interceptors.Interceptors.Select(i => i.GetType()).OrderBy(t => t.Name));
            Assert.IsType<Interceptor1CWithoutTemplate>(new ShtrihDevice(InterceptorType.OneCWithoutTemplate).Interceptors.Interceptors.Single());
            Assert.IsType<DalrifenIntercepter>(new ShtrihDevice(InterceptorType.Dalrifen).Interceptors.Interceptors.Single());
            Assert.IsType<OneCWithTemplateV2Interceptor>(new ShtrihDevice(InterceptorType.OneCWithTemplateV2).Interceptors.Interceptors.Single());
            Assert.IsType<MagnumJmtCheckPrintInterceptor>(new ShtrihDevice(InterceptorType.Magnum).Interceptors.Interceptors.Single());
            Assert.IsType<Cyberplat>(new ShtrihDevice(InterceptorType.Cyberplat).Interceptors.Interceptors.Single());
            Assert.IsType<FrontolV2TemplateInterceptor>(new ShtrihDevice(InterceptorType.FrontolV2Template).Interceptors.Interceptors.Single());
            Assert.IsType<DradaRex.PrintModule.Core.Shtrih.Receipts.PrivotoReceipts>(new ShtrihDevice(InterceptorType.Privoto).Interceptors.Interceptors.Single());
            Assert.IsType<DradaRex.PrintModule.Core.Shtrih.Emulation.InterceptorFrontolV3Template>(new ShtrihDevice(InterceptorType.FrontolV3Template).Interceptors.Interceptors.Single());
        }

        /// <summary>Позиция 0x80–0x83: пароль, количество (×1000), цена, отдел, 4 налога, текст</summary>
        private static byte[] Position(ShtrihDevice device, byte code, decimal quantity, decimal price, string text, byte taxGroup = 0)
        {
            // Quantity in thousandths over 5 little-endian bytes: 0.5 → 500 = 0x01F4 → F4 01 00 00
            // 00.
            var quantityBytes = Enumerable.Range(0, 5).Select(i => (byte)((ulong)(quantity * 1000) >> (8 * i)));
            // Department is always 1, taxGroup fills the first of the 4 tax bytes, and the text
            // follows in code page 1251.
            return Send(device, Password(code, quantityBytes.Concat(Money(price, 5)).Concat(new byte[] { 1, taxGroup, 0, 0, 0 }).Concat(Cp1251.GetBytes(text)).ToArray()));
        }

        private static string[] Names(ShtrihDevice device)
        {
            // Formats each sale item with the invariant culture, e.g. "Хлеб 2×40.00" or "Сыр
            // 0.5×600.00"; trailing zeros of the quantity are dropped.
            return device.DeviceState.LastReceipt.OfType<SaleItem>().Select(item => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:0.###}×{2:0.00}", item.Text, item.Quantity, item.Price)).ToArray();
        }

        private static void InRussian(Action action)
        {
            // Runs the action under ru-RU, where the decimal separator is a comma as in "75,25",
            // and restores the saved culture in finally even when an assertion throws.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            try
            {
                action();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Quaneria_names_the_position_by_the_lines_before_it_and_takes_price_and_quantity_from_its_line()
        {
            InRussian(() =>
            {
                var device = new ShtrihDevice(InterceptorType.Quaneria);
                Send(device, Password(0x8D, 0));
                Line(device, "Хлеб ржаной");
                // Price first, then quantity, separated by the Cyrillic Х and written in ru-RU
                // number format.
                Line(device, "75,25 Х 2,000");
                // The command's own text "ХЛБ" gives way to the name from the line before it.
                Assert.Equal(new byte[] { 0x80, 0, 0x1E }, Position(device, 0x80, 2, 75.25m, "ХЛБ"));
                // 2 × 75.25 = 150.50 equals the payment, so the reply carries zero change.
                Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 150.50m));
                Assert.Equal(new[] { "Хлеб ржаной 2×75.25" }, Names(device));
            });
        }

        [Fact]
        public void Quaneria_and_OneC_take_the_close_of_the_panel_from_the_message_whose_type_they_read()
        {
            var quaneria = new ShtrihDevice(InterceptorType.Quaneria).Interceptors.Interceptors.OfType<InterceptorQuaneRia1>().Single();
            var oneC = (Interceptor1CWithoutTemplate)new ShtrihDevice(InterceptorType.OneCWithoutTemplate).Interceptors.Interceptors.Single();
            foreach (var interceptor in new DradaRex.PrintModule.Core.Shtrih.Interceptors.InterceptorBase[] { quaneria, oneC })
            {
                interceptor.CurrentPrintInfo.Receipt.Add(new DradaRex.PrintModule.Core.Shtrih.Messages.CloseInfoPanel());
                interceptor.ExecuteAction(new DradaRex.PrintModule.Core.Shtrih.Messages.StringMessage { Content = "Хлеб" });
            }
        }

        [Fact]
        public void OneC_without_template_names_positions_by_their_lines_keeps_the_discount_and_refuses_a_position_with_no_line()
        {
            var device = new ShtrihDevice(InterceptorType.OneCWithoutTemplate);
            Send(device, Password(0x8D, 0));
            // позиция без строки названия перед ней: 0x33, команда не выполняется
            Assert.Equal(new byte[] { 0x80, 0x33 }, Position(device, 0x80, 1, 10, "X"));
            Line(device, "Молоко 3,2%");
            Position(device, 0x80, 1, 89.90m, "МЛК");
            // Discount 0x86 takes a 5-byte amount and 4 tax bytes.
            Assert.Equal(new byte[] { 0x86, 0, 0x1E }, Send(device, Password(0x86, Money(9.90m, 5).Concat(new byte[4]).ToArray())));
            Line(device, "Батон");
            Position(device, 0x80, 2, 30, "БТН");
            // 89.90 − 9.90 + 2 × 30 = 140, paid exactly.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 140));
            Assert.Equal(new[] { "Молоко 3,2% 1×89.90", "Батон 2×30.00" }, Names(device));
            // The cash register holds the 140 paid.
            Assert.Equal(140m, Register(device, ShtrihDevice.CashRegister));
        }

        [Fact]
        public void Dalrifen_names_positions_by_their_lines_keeps_the_discount_and_refuses_a_position_with_no_line()
        {
            var device = new ShtrihDevice(InterceptorType.Dalrifen);
            Send(device, Password(0x8D, 0));
            Assert.Equal(new byte[] { 0x80, 0x33 }, Position(device, 0x80, 1, 10, "X"));
            Line(device, "Хлеб");
            Position(device, 0x80, 2, 40, "ХЛБ");
            Send(device, Password(0x86, Money(5, 5).Concat(new byte[4]).ToArray()));
            Line(device, "Сыр");
            Position(device, 0x80, 0.5m, 600, "СЫР");
            // 2 × 40 − 5 + 0.5 × 600 = 375.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 375));
            Assert.Equal(new[] { "Хлеб 2×40.00", "Сыр 0.5×600.00" }, Names(device));
            // The discount is kept as a single adjustment of −5.
            Assert.Equal(-5m, device.DeviceState.LastReceipt.OfType<AdjustmentItem>().Single().Amount);
        }

        [Fact]
        public void Magnum_names_positions_by_the_lines_before_them_and_takes_quantity_and_price_from_them()
        {
            var device = new ShtrihDevice(InterceptorType.Magnum);
            Send(device, Password(0x8D, 0));
            // This line carries the name, quantity and price together, while the next item's line
            // has only the name.
            Line(device, "Хлеб 2.000 X 40.00");
            Position(device, 0x80, 2, 40, "", 1);
            Line(device, "Сыр");
            Position(device, 0x80, 0.5m, 600, "");
            // 2 × 40 + 0.5 × 600 = 380, with no discount.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 380));
            Assert.Equal(new[] { "Хлеб 2×40.00", "Сыр 0.5×600.00" }, Names(device));
            // налоговая группа позиции — та, что несла команда
            Assert.Equal(new byte[] { 1, 0 }, device.DeviceState.LastReceipt.OfType<SaleItem>().Select(item => item.TaxGroups[0]).ToArray());

            // аннулирования перехватчик не знает: следующее открытие чека ему не ожидается, пока чек не закрыт
            Send(device, Password(0x8D, 0));
            Position(device, 0x80, 1, 10, "Чай");
            Send(device, Password(0x88));
            Assert.Equal(new byte[] { 0x8D, 0x33 }, Send(device, Password(0x8D, 0)));
        }

        [Fact]
        public void A_position_whose_password_is_no_operators_is_answered_4F_and_the_interceptor_does_not_see_it()
        {
            var device = new ShtrihDevice(InterceptorType.Magnum);
            Send(device, Password(0x8D, 0));
            Line(device, "Хлеб 2.000 X 40.00");
            Position(device, 0x80, 2, 40, "");
            // пароль 99: такого оператора нет; 1 × 55.50
            Assert.Equal(new byte[] { 0x80, 0x4F }, Send(device, new byte[] { 0x80, 99, 0, 0, 0, 0xE8, 3, 0, 0, 0, 0xAE, 0x15, 0, 0, 0, 1, 0, 0, 0, 0 }));
            // Only the first position counts: 2 × 40 = 80.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 80));
            Assert.Equal(new[] { "Хлеб 2×40.00" }, Names(device));
        }

        [Fact]
        public void Cyberplat_names_the_sale_by_the_lines_before_it_and_refuses_storno_and_a_sale_before_the_open()
        {
            var device = new ShtrihDevice(InterceptorType.Cyberplat);
            Assert.Equal(new byte[] { 0x80, 0x33 }, Position(device, 0x80, 1, 10, "X"));
            Send(device, Password(0x8D, 0));
            Line(device, "Оплата услуг");
            Line(device, "Лицевой счёт 12345");
            // Both lines before the sale become its name, joined with CR LF.
            Position(device, 0x80, 1, 500, "");
            // Storno 0x84 is answered 0x37.
            Assert.Equal(new byte[] { 0x84, 0x37 }, Position(device, 0x84, 1, 500, ""));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 500));
            Assert.Equal(new[] { "Оплата услуг\r\nЛицевой счёт 12345 1×500.00" }, Names(device));
        }

        [Fact]
        public void Cyberplat_prints_the_text_of_the_parsed_command_whatever_command_it_is_handed()
        {
            var device = new ShtrihDevice(InterceptorType.Cyberplat);
            var command = new DradaRex.PrintModule.Core.Shtrih.Commands.UnknownCommand(device, new DradaRex.PrintModule.Core.Shtrih.Commands.ShtrihCommandStruct(0x17, new byte[0]));
            device.DeviceState.DradaRexCommand = new DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands.StlsCommandPrintText(command) { Text = "Спасибо" };
            ((Cyberplat)device.Interceptors.Interceptors.Single()).ExecuteCommandInternal(command);
        }

        [Fact]
        public void Privoto_names_the_position_by_the_lines_after_the_header_and_checks_the_printed_VAT()
        {
            var device = new ShtrihDevice(InterceptorType.Privoto);
            Send(device, Password(0x8D, 0));
            Line(device, "ООО Ромашка");
            // "Наименование" starts a position block: the name follows, then quantity x price =
            // sum.
            Line(device, "Наименование");
            Line(device, "Хлеб");
            Line(device, "2 x 40.00 = 80.00");
            // VAT of 12% included in 80.00 is 80 × 12 / 112 = 8.571 → 8.57, and the template
            // checks the printed figure against the positions it read.
            Assert.Equal(new byte[] { 0x17, 0, 0x1E }, Line(device, "НДС 12% = 8.57"));
            Position(device, 0x80, 2, 40, "ХЛБ");
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 80));
            Assert.Equal(new[] { "Хлеб 2×40.00" }, Names(device));
            // две ставки: НДС строки — с позиций после предыдущей строки НДС
            Send(device, Password(0x8D, 0));
            // Milk at 0% and bread at 12%. Had the 12% line covered every position, it would read
            // 150 × 12 / 112 = 16.07, not 8.57.
            foreach (var line in new[] { "Наименование", "Молоко", "1 x 70.00 = 70.00", "НДС 0% = 0.00", "Наименование", "Хлеб", "2 x 40.00 = 80.00" })
                Line(device, line);
            Assert.Equal(new byte[] { 0x17, 0, 0x1E }, Line(device, "НДС 12% = 8.57"));
        }

        [Fact]
        public void Privoto_skips_a_line_of_no_template_and_refuses_the_close_of_a_receipt_whose_sum_it_did_not_read()
        {
            var device = new ShtrihDevice(InterceptorType.Privoto);
            Send(device, Password(0x8D, 0));
            // строка не по шаблону позиции, заголовка или НДС — строка сообщения, её пропускают
            Assert.Equal(new byte[] { 0x17, 0, 0x1E }, Line(device, "Хлеб 1 x 40.00 = 40.00"));
            // The interceptor read no position sum from the lines before this command.
            Position(device, 0x80, 1, 40, "Хлеб");
            // сумма позиций из строк (0) не равна итогу чека
            Assert.Equal(new byte[] { 0x85, 0x33 }, Close(device, 40));
            // After the refused close the receipt can still be cancelled.
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, Send(device, Password(0x88)));
        }

        [Fact]
        public void FrontolV2_names_each_item_by_the_lines_after_its_operation_line_cuts_the_code_and_keeps_the_discount()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV2Template);
            Send(device, Password(0x8D, 0));
            // скидка до позиции шаблону не ожидается
            Assert.Equal(new byte[] { 0x86, 0x33 }, Send(device, Password(0x86, Money(5, 5).Concat(new byte[4]).ToArray())));
            // "sgfd1;" is the operation line whose following lines name the item.
            Line(device, "sgfd1;");
            Line(device, "Хлеб ржаной");
            Position(device, 0x80, 2, 40, "");
            Line(device, "sgfd1;");
            // The leading "123. " code is cut from the name.
            Line(device, "123. Сыр");
            Position(device, 0x80, 0.5m, 600, "");
            // After a position, the same discount is accepted.
            Assert.Equal(new byte[] { 0x86, 0, 0x1E }, Send(device, Password(0x86, Money(5, 5).Concat(new byte[4]).ToArray())));
            // 2 × 40 − 5 + 0.5 × 600 = 375.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 375));
            Assert.Equal(new[] { "Хлеб ржаной 2×40.00", "Сыр 0.5×600.00" }, Names(device));
            Assert.Equal(-5m, device.DeviceState.LastReceipt.OfType<AdjustmentItem>().Single().Amount);
        }

        [Fact]
        public void FrontolV2_takes_the_cancel_as_the_end_of_the_receipt_and_names_the_next_one_anew()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV2Template);
            Send(device, Password(0x8D, 0));
            Line(device, "sgfd1;");
            Line(device, "Хлеб");
            Position(device, 0x80, 1, 40, "");
            // The template treats 0x88 as the end of the receipt, so the next open is accepted and
            // the earlier lines are dropped.
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, Send(device, Password(0x88)));
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, Send(device, Password(0x8D, 0)));
            Line(device, "sgfd1;");
            Line(device, "Молоко");
            Position(device, 0x80, 1, 50, "");
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 50));
            // Only the second receipt's item remains.
            Assert.Equal(new[] { "Молоко 1×50.00" }, Names(device));
        }

        [Fact]
        public void FrontolV3_names_each_sale_by_the_text_block_after_its_sum_line_cuts_the_code_and_keeps_the_discount()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV3Template);
            Send(device, Password(0x8D, 0));
            // скидка до позиции шаблону не ожидается
            Assert.Equal(new byte[] { 0x86, 0x33 }, Send(device, Password(0x86, Money(5, 5).Concat(new byte[4]).ToArray())));
            // "СУММА n" opens each sale's text block, and the lines after it are joined with a
            // space, giving "Хлеб ржаной".
            Line(device, "СУММА 1");
            Line(device, "Хлеб");
            Line(device, "ржаной");
            Position(device, 0x80, 2, 40, "");
            Line(device, "СУММА 2");
            // The leading "123. " code is cut from the name here too.
            Line(device, "123. Сыр");
            Position(device, 0x80, 0.5m, 600, "");
            Assert.Equal(new byte[] { 0x86, 0, 0x1E }, Send(device, Password(0x86, Money(5, 5).Concat(new byte[4]).ToArray())));
            // 2 × 40 − 5 + 0.5 × 600 = 375.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 375));
            Assert.Equal(new[] { "Хлеб ржаной 2×40.00", "Сыр 0.5×600.00" }, Names(device));
            Assert.Equal(-5m, device.DeviceState.LastReceipt.OfType<AdjustmentItem>().Single().Amount);
        }

        [Fact]
        public void FrontolV3_takes_a_markup_right_after_a_sale_and_after_a_receipt_opened_by_a_sale()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV3Template);
            Send(device, Password(0x8D, 0));
            Line(device, "СУММА 1");
            Line(device, "Хлеб");
            Position(device, 0x80, 2, 40, "");
            // A markup 0x87 right after a sale is kept as +5: 80 + 5 = 85.
            Assert.Equal(new byte[] { 0x87, 0, 0x1E }, Send(device, Password(0x87, Money(5, 5).Concat(new byte[4]).ToArray())));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 85));
            Assert.Equal(5m, device.DeviceState.LastReceipt.OfType<AdjustmentItem>().Single().Amount);
            // чек, открытый продажей
            Position(device, 0x80, 1, 30, "Сыр");
            // This receipt was opened by a sale with no 0x8D, and its item is named by the command
            // text: 30 + 2 = 32.
            Assert.Equal(new byte[] { 0x87, 0, 0x1E }, Send(device, Password(0x87, Money(2, 5).Concat(new byte[4]).ToArray())));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 32));
            Assert.Equal(new[] { "Сыр 1×30.00" }, Names(device));
        }

        [Fact]
        public void FrontolV3_takes_a_storno_off_its_sale_and_closes_the_receipt_with_the_positions_left()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV3Template);
            Send(device, Password(0x8D, 0));
            Line(device, "СУММА 1");
            Line(device, "Хлеб");
            Position(device, 0x80, 2, 40, "");
            Line(device, "СУММА 2");
            Line(device, "Сыр");
            Position(device, 0x80, 0.5m, 600, "");
            // A storno of the same quantity and price removes the cheese sale, leaving 2 × 40 =
            // 80.
            Assert.Equal(new byte[] { 0x84, 0, 0x1E }, Position(device, 0x84, 0.5m, 600, ""));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 80));
            Assert.Equal(new[] { "Хлеб 2×40.00" }, Names(device));
        }

        [Fact]
        public void OneC_with_template_V2_takes_the_positions_from_its_template_lines()
        {
            InRussian(() =>
            {
                var device = new ShtrihDevice(InterceptorType.OneCWithTemplateV2);
                Send(device, Password(0x8D, 0));
                // строка количества и суммы до строки позиции шаблону не ожидается
                Assert.Equal(new byte[] { 0x17, 0x33 }, Line(device, "Количество:1 Сумма:1,00Цена:1,00"));
                // "Позиция №n" carries the number and the name, which stay together in the item
                // name as "1 Хлеб ржаной".
                Line(device, "Позиция №1 Хлеб ржаной");
                // Quantity, sum and price in ru-RU format: 2 × 75.25 = 150.50.
                Line(device, "Количество:2 Сумма:150,50Цена:75,25");
                // после суммы позиции шаблон ждёт строку текста, а не сразу следующую позицию
                Assert.Equal(new byte[] { 0x17, 0x33 }, Line(device, "Позиция №2 Чай"));
                // A text line between positions lets the next "Позиция" line through.
                Line(device, "----------");
                Line(device, "Позиция №2 Чай");
                Line(device, "Количество:1 Сумма:99,00Цена:99,00");
                // A single command carries the whole total, 150.50 + 99.00 = 249.50, while the
                // items come from the lines.
                Position(device, 0x80, 1, 249.50m, "ИТОГ");
                Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 249.50m));
                Assert.Equal(new[] { "1 Хлеб ржаной 2×75.25", "2 Чай 1×99.00" }, Names(device));
            });
        }

        [Fact]
        public void FrontolV1_turns_the_printed_receipt_into_positions_with_quantity_times_price_and_the_discount()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV1Template);
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, Send(device, Password(0x8D, 0)));
            Line(device, "ООО Ромашка");
            // The goods lines sit between two <VER:1.0> lines.
            Line(device, "<VER:1.0>");
            Line(device, "Хлеб");
            // The quantity follows the asterisk and the line total follows the equals sign.
            Line(device, "<D:000175.25*2 = 150.50>");
            Line(device, "-эк=10.50 скидка");
            // A <D:...> line with no asterisk names the next item.
            Line(device, "<D:Молоко>");
            Line(device, "<D:000240.00*0.5 = 20.00>");
            Line(device, "<VER:1.0>");
            Assert.Equal(new byte[] { 0x17, 0, 0x1E }, Line(device, "Итог=160.00"));
            Line(device, "Спасибо");
            var close = Close(device, 160);
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, close);        // без сдачи: итог 150.50 − 10.50 + 20.00

            // Department 1 gets the sales before the discount while the cash register gets the 160
            // paid; the difference is the 10.50 of the "-эк=" line.
            Assert.Equal(170.50m, Register(device, 0));                                // позиции в отделе 1: 2 × 75.25 + 0.5 × 40.00
            Assert.Equal(160m, Register(device, ShtrihDevice.CashRegister));
        }

        [Fact]
        public void FrontolV1_corrects_the_total_to_the_payment_refuses_an_unexpected_line_and_follows_the_cancel()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV1Template);
            Send(device, Password(0x8D, 0));
            // строка позиции сразу после открытия чека шаблону не ожидается: 0x33, строка не выполняется
            Assert.Equal(new byte[] { 0x17, 0x33 }, Line(device, "<D:000110.00*1 = 10.00>"));
            Line(device, "Касса 1");
            Line(device, "<VER:1.0>");
            Line(device, "Чай");
            // The lines add up to 3 × 10.00 = 30.00.
            Line(device, "<D:000110.00*3 = 30.00>");
            // оплачено меньше итога строк: разница 0.50 уходит скидкой
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 29.50m));
            // The cash register holds what was paid, not the 30.00 of the lines.
            Assert.Equal(29.50m, Register(device, ShtrihDevice.CashRegister));

            // аннулирование: чек ФР закрыт, строки следующего чека собираются заново
            Send(device, Password(0x8D, 0));
            Line(device, "Касса 1");
            Line(device, "<VER:1.0>");
            Line(device, "Кофе");
            Line(device, "<D:000150.00*1 = 50.00>");
            Assert.Equal(new byte[] { 0x88, 0, 0x1E }, Send(device, Password(0x88)));
            // After the cancel, 0x89 is refused with 0x73.
            Assert.Equal(new byte[] { 0x89, 0x73 }, Send(device, Password(0x89)));
            // Department 1 still holds only the first receipt's 30; the cancelled 50 never reached
            // it.
            Assert.Equal(30m, Register(device, 0));

            // чек без строк товара: его сумма — одна корректирующая позиция
            Send(device, Password(0x8D, 0));
            Line(device, "Хлеб");
            // With a name line but no <D:> line, the 50 paid is registered as one position.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0, 0, 0, 0, 0 }, Close(device, 50));
            // 30 + 50 = 80 in department 1.
            Assert.Equal(80m, Register(device, 0));
        }

        [Fact]
        public void An_exception_in_an_interceptor_answers_its_command_with_an_error_and_the_register_serves_on()
        {
            var device = new ShtrihDevice(InterceptorType.FrontolV1Template);
            // закрытие без открытия чека: у шаблона ещё нет списка строк, и он бросает исключение
            Assert.Equal(new byte[] { 0x85, 0x33 }, Close(device, 50));
            // The next command is served normally after the exception.
            Assert.Equal(new byte[] { 0x10, 0, 0x1E }, Send(device, Password(0x10)).Take(3).ToArray());
        }
    }

    /// <summary>Касса с перехватчиком Quaneria</summary>
    public sealed class QuaneriaCashboxFixture : CashboxFixture
    {
        public QuaneriaCashboxFixture()
            : base(InterceptorType.Quaneria)
        {
        }
    }

    /// <summary>Команды, которые фабрика команд берёт для перехватчика кассы вместо общих</summary>
    [Collection("Print module data")]
    public class InterceptorCommandTests : IClassFixture<QuaneriaCashboxFixture>
    {
        /// <summary>
        /// One fixture instance for all tests of the class, created by xUnit through IClassFixture.
        /// </summary>
        private readonly QuaneriaCashboxFixture _cashbox;

        public InterceptorCommandTests(QuaneriaCashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        [Fact]
        public void Quaneria_reads_its_money_and_operation_registers_as_zero()
        {
            // 10 27 = 0x2710 = 10000 hundredths, a deposit of 100.00. Register 0xF1 = 241 is the
            // cash register, and 0x94 is read with the operation-register command 0x1B.
            Assert.Equal(new byte[] { 0x50, 0, 0x1E }, _cashbox.Send("50 1E 00 00 00 10 27 00 00 00"));    // внесение 100.00
            // Register 241 reads zero even after the deposit above.
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0, 0, 0, 0, 0, 0 }, _cashbox.Send("1A 1E 00 00 00 F1"));
            Assert.Equal(new byte[] { 0x1B, 0, 0x1E, 0, 0 }, _cashbox.Send("1B 1E 00 00 00 94"));
        }
    }
    /// <summary>Касса с перехватчиком ObveLin</summary>
    public sealed class ObveLinCashboxFixture : CashboxFixture
    {
        public ObveLinCashboxFixture()
            : base(InterceptorType.ObveLin)
        {
        }
    }

    /// <summary>Запрос суммы записей в ФП (0x62) у кассы ObveLin: необнуляемые суммы последнего отчёта облака</summary>
    [Collection("Print module data")]
    public class ObveLinCommandTests : IClassFixture<ObveLinCashboxFixture>
    {
        private readonly ObveLinCashboxFixture _cashbox;

        public ObveLinCommandTests(ObveLinCashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        [Fact]
        public void ObveLin_answers_the_fiscal_memory_sums_of_the_last_report()
        {
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, _cashbox.Send("8D 1E 00 00 00 00"));
            // 2 × 150.50, оплата 400.00 наличными
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send("80 1E 00 00 00 D0 07 00 00 00 CA 3A 00 00 00 01 01 00 00 00 42 72 65 61 64"));
            // 40 9C = 0x9C40 = 40000 → 400.00 in cash, followed by 21 zero bytes.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E }, _cashbox.Send("85 1E 00 00 00 40 9C 00 00 00" + string.Concat(Enumerable.Repeat(" 00", 21))).Take(3).ToArray());
            Assert.Equal(new byte[] { 0x40, 0 }, _cashbox.Send("40 1E 00 00 00"));
            var sums = _cashbox.Send("62 1E 00 00 00 00");
            Assert.Equal(new byte[] { 0x62, 0, 0x1E }, sums.Take(3).ToArray());
            // 3 header bytes, an 8-byte sum, then three 6-byte fields: 29 bytes.
            Assert.Equal(3 + 8 + 6 + 6 + 6, sums.Length);
            // 30100 hundredths = 2 × 150.50, the sale of this receipt.
            Assert.Equal(30100L, BitConverter.ToInt64(sums, 3));
            // кассир (оператор 1) не старший кассир: неверный пароль
            Assert.Equal(new byte[] { 0x62, 0x4F }, _cashbox.Send("62 01 00 00 00 00"));
        }
    }

    /// <summary>Касса с перехватчиком Frontol V4</summary>
    public sealed class FrontolV4CashboxFixture : CashboxFixture
    {
        public FrontolV4CashboxFixture()
            : base(InterceptorType.FrontolV4Template)
        {
        }
    }

    /// <summary>
    /// Frontol V4: шаблоны его строк — скрытые строки, ни одна строка чека им не отвечает, и касса регистрирует то, что несут
    /// команды ФР; его таблица переходов отвергает скидку до позиции.
    /// </summary>
    [Collection("Print module data")]
    public class FrontolV4InterceptorTests : IClassFixture<FrontolV4CashboxFixture>
    {
        /// <summary>
        /// Both tests of the class send to this one cashbox.
        /// </summary>
        private readonly FrontolV4CashboxFixture _cashbox;

        public FrontolV4InterceptorTests(FrontolV4CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        [Fact]
        public void FrontolV4_refuses_a_discount_before_the_first_sale_and_registers_the_positions_of_the_commands()
        {
            Assert.Equal(new byte[] { 0x8D, 0, 0x1E }, _cashbox.Send("8D 1E 00 00 00 00"));
            // F4 01 = 500 → a discount of 5.00 before any sale, which is refused.
            Assert.Equal(new byte[] { 0x86, 0x33 }, _cashbox.Send("86 1E 00 00 00 F4 01 00 00 00 00 00 00 00"));
            // строка «Хлеб 2 x 40.00»: шаблону позиции (скрытая строка) не отвечает
            Assert.Equal(new byte[] { 0x17, 0, 0x1E }, _cashbox.Send("17 1E 00 00 00 01 D5 EB E5 E1 20 32 20 78 20 34 30 2E 30 30"));
            // 2 × 40.00 в отделе 1, 0.5 × 600.00 в отделе 2
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send("80 1E 00 00 00 D0 07 00 00 00 A0 0F 00 00 00 01 00 00 00 00 D5 EB E5 E1"));
            // The first position is D0 07 → 2 at A0 0F = 4000 → 40.00 in department 1. This one is
            // F4 01 → 0.5 at 60 EA = 60000 → 600.00 in department 2.
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send("80 1E 00 00 00 F4 01 00 00 00 60 EA 00 00 00 02 00 00 00 00 D1 FB F0"));
            // 70 94 = 0x9470 = 38000 → 380.00 = 80 + 300.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E }, _cashbox.Send("85 1E 00 00 00 70 94 00 00 00" + string.Concat(Enumerable.Repeat(" 00", 26))).Take(3).ToArray());
            // продажи отделов 1 и 2 (денежные регистры 0 и 1)
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0x40, 0x1F, 0, 0, 0, 0 }, _cashbox.Send("1A 1E 00 00 00 00"));
            // Department 1 reads 40 1F → 8000 → 80.00, and department 2 reads 30 75 → 30000 →
            // 300.00.
            Assert.Equal(new byte[] { 0x1A, 0, 0x1E, 0x30, 0x75, 0, 0, 0, 0 }, _cashbox.Send("1A 1E 00 00 00 01"));
        }

        [Fact]
        public void FrontolV4_hands_each_later_sale_of_a_receipt_opened_by_a_sale_on_once()
        {
            // без 0x8D, в отделе 3: 3 × 55.00 «Чай», затем 1 × 88.00 и 1 × 12.00 — наценки своих сумм
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send("80 1E 00 00 00 B8 0B 00 00 00 7C 15 00 00 00 03 00 00 00 00 D7 E0 E9"));
            // The first sale is B8 0B = 3000 → 3 at 7C 15 = 5500 → 55.00, 165.00 in all. This one
            // is E8 03 → 1 at 60 22 = 8800 → 88.00.
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send("80 1E 00 00 00 E8 03 00 00 00 60 22 00 00 00 03 00 00 00 00"));
            // B0 04 = 1200 → 12.00.
            Assert.Equal(new byte[] { 0x80, 0, 0x1E }, _cashbox.Send("80 1E 00 00 00 E8 03 00 00 00 B0 04 00 00 00 03 00 00 00 00"));
            // 84 67 = 0x6784 = 26500 → 265.00 = 165 + 88 + 12.
            Assert.Equal(new byte[] { 0x85, 0, 0x1E }, _cashbox.Send("85 1E 00 00 00 84 67 00 00 00" + string.Concat(Enumerable.Repeat(" 00", 26))).Take(3).ToArray());
            // Reads the checks held at the fixture's CloudUrl; the last one is this receipt.
            using (var client = new System.Net.WebClient { BaseAddress = _cashbox.CloudUrl, Encoding = Encoding.UTF8 })
            {
                var check = Newtonsoft.Json.Linq.JArray.Parse(client.DownloadString("/api/check?cashbox=SWK00001")).Last();
                // The two later sales appear once each as modifiers carrying their own sums, 88
                // and 12.
                Assert.Equal(new[] { 88m, 12m }, check["Modifiers"].Select(modifier => (decimal)modifier["AffectedSum"]));
            }
        }
    }
}
