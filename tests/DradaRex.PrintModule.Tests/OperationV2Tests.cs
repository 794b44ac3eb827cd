/*
 * Drives the FF46 operation frame along two paths: through the shared cashbox fixture and straight
 * into a bare ShtrihDevice. On the fixture path a sale is sent as hex text, then checked in the
 * printed file and in the cloud's mobile state. On the device path the receipt is read back from
 * the device state after each frame. Both paths build frames with the same Operation builder, so a
 * change to the field layout there reaches every test. Each rule test starts from a new device.
 * The fixture test shares one cashbox and compares against values taken before the sale.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>
    /// Операция V2 (FF46): позиция в чеке ФР — тип операции, количество (6 байт, ×10⁶), цена, сумма и налог (по 5 байт, FF×5 — считает ФР),
    /// налоговая группа, отдел, два признака расчёта, текст.
    /// </summary>
    [Collection("Print module data")]
    public class OperationV2Tests : IClassFixture<CashboxFixture>
    {
        /// <summary>
        /// Five 0xFF bytes fill a sum or tax field that the device is to compute itself. The
        /// builder uses this one array for both fields.
        /// </summary>
        private static readonly byte[] Computed = { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        private readonly CashboxFixture _cashbox;

        /// <summary>
        /// xUnit gives the class one fixture instance, so cloud and printer state carry over from
        /// earlier use.
        /// </summary>
        public OperationV2Tests(CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        /// <summary>
        /// Writes the integer part of value as count little-endian bytes, lowest byte first, by
        /// shifting the ulong right eight bits per index. The cast drops any fraction, and a
        /// negative value throws OverflowException. Example: 150.50 × 100 = 15050 = 0x3ACA gives CA
        /// 3A 00 00 00.
        /// </summary>
        private static byte[] Number(decimal value, int count)
        {
            return Enumerable.Range(0, count).Select(i => (byte)((ulong)value >> (8 * i))).ToArray();
        }

        /// <summary>Кадр FF46; sum и taxSum null — FF×5</summary>
        internal static byte[] Operation(byte type, decimal quantity, decimal price, decimal? sum, decimal? taxSum, byte tax, byte department, string text)
        {
            // Field order: FF 46, the bytes 1E 00 00 00, the type byte, quantity in millionths
            // over six bytes, then price, sum and tax in hundredths over five bytes each. Then
            // come tax group, department, the fixed bytes 4 and 1, and the text in ASCII, where
            // non-ASCII characters become '?'. Example: quantity 2 becomes 2000000 = 0x1E8480,
            // written 80 84 1E 00 00 00.
            return new byte[] { 0xFF, 0x46, 0x1E, 0, 0, 0, type }
                .Concat(Number(quantity * 1000000, 6)).Concat(Number(price * 100, 5))
                .Concat(sum.HasValue ? Number(sum.Value * 100, 5) : Computed).Concat(taxSum.HasValue ? Number(taxSum.Value * 100, 5) : Computed)
                .Concat(new byte[] { tax, department, 4, 1 }).Concat(Encoding.ASCII.GetBytes(text)).ToArray();
        }

        /// <summary>
        /// Renders the frame as space-separated two-digit uppercase hex, the text form the
        /// fixture's Send takes, e.g. FF 46 1E.
        /// </summary>
        private static string Hex(byte[] frame)
        {
            return string.Join(" ", frame.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Logs in as the seeded cashier and takes Data.Token from the reply. It posts that token
        /// to GetMobileState for SWK00001 and returns the Data.Sell object, whose Count and VAT the
        /// sale test compares before and after.
        /// </summary>
        private static JObject CloudSell(string cloudUrl)
        {
            using (var client = new WebClient { BaseAddress = cloudUrl, Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                var token = JObject.Parse(client.UploadString("/api/user/auth", "{\"Login\":\"cashier\",\"Password\":\"secret\"}"))["Data"]["Token"];
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return (JObject)JObject.Parse(client.UploadString("/Cashbox/GetMobileState", "{\"Token\":\"" + token + "\",\"CashboxUniqueNumber\":\"SWK00001\"}"))["Data"]["Sell"];
            }
        }

        [Fact]
        public void SaleOfTwoPositions_ClosedWithCashAndCard_IsPrintedAndRegisteredInTheCloud()
        {
            var file = Path.Combine(TestFolder.Root, "#61769");
            // E0 opens the shift, the same frame OpenShift sends to a bare device.
            _cashbox.Send("E0 1E 00 00 00");
            // Cloud totals are read before the sale because the fixture is shared and earlier
            // receipts already count in them.
            var before = CloudSell(_cashbox.CloudUrl);
            // Only lines past this count belong to this sale; the count is zero when the file does
            // not exist yet.
            var printedBefore = File.Exists(file) ? File.ReadAllLines(file).Length : 0;

            // Bread leaves sum and tax to the device: 2 × 150.50 = 301.00.
            Assert.Equal(new byte[] { 0xFF, 0x46, 0, 0x1E }, _cashbox.Send(Hex(Operation(3, 2, 150.50m, null, null, 1, 1, "Bread"))));
            // Milk gives its own sum and zero tax. 0.5 × 99.99 = 49.995 is accepted with sum
            // 50.00, so the receipt totals 301.00 + 50.00 = 351.00.
            Assert.Equal(new byte[] { 0xFF, 0x46, 0, 0x1E }, _cashbox.Send(Hex(Operation(3, 0.5m, 99.99m, 50m, 0, 2, 2, "Milk"))));
            Assert.Equal(new byte[] { 0x89, 0, 0x1E, 0x1C, 0x89, 0, 0, 0 }, _cashbox.Send("89 1E 00 00 00"));             // 351.00
            // Pays 200.00 in cash (0x4E20 = 20000) and 160.00 by card (0x3E80 = 16000). 360.00 −
            // 351.00 leaves 9.00 change, carried in the reply as 0x0384 = 900.
            var close = _cashbox.Send("85 1E 00 00 00 20 4E 00 00 00 80 3E 00 00 00 " + string.Join(" ", Enumerable.Repeat("00", 16)));
            Assert.Equal(new byte[] { 0x85, 0, 0x1E, 0x84, 0x03, 0, 0, 0 }, close);                                           // сдача 9.00

            // The expected VAT rise is the 12 % included in Bread's 301.00: 301 × 12 / 112 =
            // 32.25. Milk was sent with zero tax and adds nothing.
            var sell = CloudSell(_cashbox.CloudUrl);
            Assert.Equal((int)before["Count"] + 1, (int)sell["Count"]);
            Assert.Equal((decimal)before["VAT"] + 32.25m, (decimal)sell["VAT"]);                                              // 12 % в 301.00 группы 1
            var printed = File.ReadAllLines(file).Skip(printedBefore).Select(line => line.Trim()).ToArray();
            Assert.Contains("Bread", printed);
            Assert.Contains("Milk", printed);
        }

    }

    /// <summary>
    /// Правила FF46 на ФР без кассы: типы операций, проверки сумм, отказы.
    /// </summary>
    public class OperationV2RuleTests
    {
        /// <summary>
        /// Reuses the fixture test's frame builder, so both classes send the same layout.
        /// </summary>
        private static byte[] Operation(byte type, decimal quantity, decimal price, decimal? sum, decimal? taxSum, byte tax, byte department, string text)
        {
            return OperationV2Tests.Operation(type, quantity, price, sum, taxSum, tax, department, text);
        }

        /// <summary>
        /// A new device per test with its shift opened; the reply must be the command, error 0,
        /// then 0x1E.
        /// </summary>
        private static ShtrihDevice OpenShift()
        {
            var device = new ShtrihDevice(InterceptorType.None);
            Assert.Equal(new byte[] { 0xE0, 0, 0x1E }, device.Execute(new byte[] { 0xE0, 0x1E, 0, 0, 0 }));
            return device;
        }

        /// <summary>
        /// Type 9 is expected to open a Buy receipt, the same as type 1.
        /// </summary>
        [Theory]
        [InlineData(1, OperationTypeEnum.Buy)]
        [InlineData(2, OperationTypeEnum.ReturnBuy)]
        [InlineData(3, OperationTypeEnum.Sell)]
        [InlineData(4, OperationTypeEnum.ReturnSell)]
        [InlineData(9, OperationTypeEnum.Buy)]
        public void OperationType_OpensTheReceiptOfItsType_AndAnotherTypeIsRefusedInIt(byte type, OperationTypeEnum operation)
        {
            var device = OpenShift();
            Assert.Equal(new byte[] { 0xFF, 0x46, 0, 0x1E }, device.Execute(Operation(type, 1, 10m, null, null, 0, 0, "Tea")));
            Assert.Equal(operation, device.DeviceState.Receipt.OperationType);
            var position = device.DeviceState.Receipt.OfType<SaleItem>().Single();
            // Department 0 in the frame comes back as department 1, and the device computes the
            // amount as 1 × 10 = 10.
            Assert.Equal(new object[] { operation, 1m, 10m, 10m, (byte)1, "Tea" }, new object[] { position.OperationType, position.Quantity, position.Price, position.Amount, position.Department, position.Text });
            // другой тип операции в открытом чеке
            var other = (byte)(type % 4 + 1);
            // type % 4 + 1 picks a different type in every row: 1→2, 2→3, 3→4, 4→1 and 9→2
            // (ReturnBuy against Buy). The 0x73 refusal leaves the one position in place.
            Assert.Equal(new byte[] { 0xFF, 0x46, 0x73 }, device.Execute(Operation(other, 1, 10m, null, null, 0, 0, "Tea")));
            Assert.Single(device.DeviceState.Receipt.OfType<SaleItem>());
        }

        [Fact]
        public void Sums_AreComputedWhenNotGiven_AndAGivenSumOrTaxThatDoesNotMatchIsRefused()
        {
            var device = OpenShift();
            // сумма и налог FF×5: 0.333 × 10.01 = 3.33333 → 3.33, налог 12 % группы 1 считает ФР
            Assert.Equal(new byte[] { 0xFF, 0x46, 0, 0x1E }, device.Execute(Operation(3, 0.333m, 10.01m, null, null, 1, 3, "Salt")));
            var position = device.DeviceState.Receipt.OfType<SaleItem>().Single();
            Assert.Equal(3.33m, position.Amount);
            // Tax byte 1 shows up as a four-entry group list with only the first entry set.
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, position.TaxGroups);
            Assert.Equal((byte)3, position.Department);
            // сумма не равна цене × количество
            Assert.Equal(new byte[] { 0xFF, 0x46, 0x33 }, device.Execute(Operation(3, 2, 5m, 11m, null, 1, 1, "Salt")));
            // налог группы 1 (12 %) в 10.00 — 1.07, не 1.00
            Assert.Equal(new byte[] { 0xFF, 0x46, 0x33 }, device.Execute(Operation(3, 2, 5m, 10m, 1m, 1, 1, "Salt")));
            // 12 % included in 10.00 is 10 × 12 / 112 ≈ 1.0714, so only 1.07 passes. The two
            // refused frames add nothing, which leaves Salt twice in the receipt.
            Assert.Equal(new byte[] { 0xFF, 0x46, 0, 0x1E }, device.Execute(Operation(3, 2, 5m, 10m, 1.07m, 1, 1, "Salt")));
            Assert.Equal(2, device.DeviceState.Receipt.OfType<SaleItem>().Count());
        }

        [Fact]
        public void Refused_WithTheShiftClosed_ForADepartmentTheRegisterLacks_AndForAShortFrame()
        {
            var device = new ShtrihDevice(InterceptorType.None);
            // With no shift open the device refuses with 0x73, the same code as a type mismatch in
            // an open receipt.
            Assert.Equal(new byte[] { 0xFF, 0x46, 0x73 }, device.Execute(Operation(3, 1, 10m, null, null, 0, 1, "Tea")));
            device.Execute(new byte[] { 0xE0, 0x1E, 0, 0, 0 });
            // Department 17 is refused with 0x33.
            Assert.Equal(new byte[] { 0xFF, 0x46, 0x33 }, device.Execute(Operation(3, 1, 10m, null, null, 0, 17, "Tea")));
            // Take(20) keeps the 7 header bytes, 6 quantity bytes, 5 price bytes and only 2 sum
            // bytes, so the frame ends inside the sum field.
            Assert.Equal(new byte[] { 0xFF, 0x46, 0x33 }, device.Execute(Operation(3, 1, 10m, null, null, 0, 1, "").Take(20).ToArray()));
            // None of the refused frames opened a receipt.
            Assert.Null(device.DeviceState.Receipt);
        }
    }
}
