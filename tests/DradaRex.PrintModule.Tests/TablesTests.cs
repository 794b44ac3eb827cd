/*
 * Checks the Shtrih table commands on the fixture's running cashbox: structure queries 2D and 2E,
 * reads with 1F and writes with 1E, exchange parameters 14 and 15, and font parameters 26. A
 * written value must survive a stop and start and appear as a TableFieldValue row in the cashbox
 * database. The last test skips the emulator and builds FrTables over
 * TableFieldValuesTablesStorage directly, to show that each cashbox number keeps its own stored
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Storage.Storages;
using DradaRex.PrintModule.DAL.Entities;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>Таблицы ФР на кассе, запущенной из службы касс: структура, чтение и запись, хранение в базе кассы.</summary>
    [Collection("Print module data")]
    public class TablesTests : IClassFixture<CashboxFixture>
    {
        private readonly CashboxFixture _cashbox;

        public TablesTests(CashboxFixture cashbox)
        {
            _cashbox = cashbox;
        }

        private byte[] Send(string hex)
        {
            return _cashbox.Send(hex);
        }

        [Fact]
        public void TableAndFieldStructure_AnswerNameRowsFieldsAndRange()
        {
            // After code 0 come a 40-byte name, then a two-byte row count (1) and the field count
            // (40); further down, row 2 and field 41 are refused with 33.
            var table = Send("2D 1E 00 00 00 01");
            Assert.Equal(new byte[] { 0x2D, 0 }, table.Take(2).ToArray());
            Assert.Equal(new byte[] { 1, 0, 40 }, table.Skip(2 + 40).ToArray());

            // Field 1 of table 1: a 40-byte name padded with zero bytes, then the four bytes
            // checked below.
            var field = Send("2E 1E 00 00 00 01 01");
            Assert.Equal(new byte[] { 0x2E, 0 }, field.Take(2).ToArray());
            Assert.Equal("#61946", Encoding.ASCII.GetString(field, 2, 40).TrimEnd('\0'));
            // числовое поле в 1 байт, от 1 до 99
            Assert.Equal(new byte[] { 0, 1, 1, 99 }, field.Skip(2 + 40).ToArray());
        }

        [Fact]
        public void WrittenValue_IsReadBack_AfterStopAndStart_AndKeptInTheCashboxDatabase()
        {
            // The parameters are the table, a two-byte row and the field: 01 01 00 01 is table 1,
            // row 1, field 1, which reads 1 at first.
            Assert.Equal(new byte[] { 0x1F, 0, 1 }, Send("1F 1E 00 00 00 01 01 00 01"));
            Assert.Equal(new byte[] { 0x1E, 0 }, Send("1E 1E 00 00 00 01 01 00 01 05"));
            Assert.Equal(new byte[] { 0x1F, 0, 5 }, Send("1F 1E 00 00 00 01 01 00 01"));

            // Reading 5 again after a stop and start shows the value outlived the stopped cashbox.
            _cashbox.Service.StopCashbox(CashboxFixture.Cashbox);
            Assert.True(_cashbox.Service.TryStartCashbox(CashboxFixture.Cashbox));
            Assert.Equal(new byte[] { 0x1F, 0, 5 }, Send("1F 1E 00 00 00 01 01 00 01"));

            // The stored row holds the raw field bytes, a single byte here because the field is
            // one byte.
            var stored = _cashbox.Database().Get<TableFieldValue>().ToArray().Single(v => v.TableNumber == 1 && v.RowNumber == 1 && v.FieldNumber == 1);
            Assert.Equal(new byte[] { 5 }, stored.Value);
            // Writing 1 back restores the starting value, since the class shares one cashbox and
            // UnknownTableRowOrField expects to read 1.
            Assert.Equal(new byte[] { 0x1E, 0 }, Send("1E 1E 00 00 00 01 01 00 01 01"));
        }

        [Fact]
        public void UnknownTableRowOrField_ValueOutOfRange_AndWrongPassword_AreRefused()
        {
            // Table 63 is unknown (5D), and field 29, which is 41, is past the 40 fields of table
            // 1 (33).
            Assert.Equal(new byte[] { 0x2D, 0x5D }, Send("2D 1E 00 00 00 63"));
            Assert.Equal(new byte[] { 0x2E, 0x33 }, Send("2E 1E 00 00 00 01 29"));
            Assert.Equal(new byte[] { 0x1F, 0x5D }, Send("1F 1E 00 00 00 63 01 00 01"));
            // Table 1 has one row, so row 2 is refused with 33.
            Assert.Equal(new byte[] { 0x1F, 0x33 }, Send("1F 1E 00 00 00 01 02 00 01"));
            Assert.Equal(new byte[] { 0x1F, 0x33 }, Send("1F 1E 00 00 00 01 01 00 29"));
            // поле 1 таблицы 1: от 1 до 99
            Assert.Equal(new byte[] { 0x1E, 0x33 }, Send("1E 1E 00 00 00 01 01 00 01 64"));
            // 64 is 100, one past the maximum, so the write got 33, and this read shows the value
            // is still 1.
            Assert.Equal(new byte[] { 0x1F, 0, 1 }, Send("1F 1E 00 00 00 01 01 00 01"));
            // The password is checked for writes and structure queries alike: 63 00 00 00 gets 4F.
            Assert.Equal(new byte[] { 0x1E, 0x4F }, Send("1E 63 00 00 00 01 01 00 01 05"));
            Assert.Equal(new byte[] { 0x2D, 0x4F }, Send("2D 63 00 00 00 01"));
        }

        [Fact]
        public void ExchangeParameters_AreTheCashboxPortSettings()
        {
            // порт 0: скорость 115200 (код 6), тайм-аут 100 мс
            Assert.Equal(new byte[] { 0x15, 0, 6, 100 }, Send("15 1E 00 00 00 00"));
            // Port 1 is refused with 33.
            Assert.Equal(new byte[] { 0x15, 0x33 }, Send("15 1E 00 00 00 01"));
            // Writing speed code 6 and timeout 64 (100) repeats the current values, so the cashbox
            // keeps its link for later tests; without these two bytes the command is refused with
            // 33.
            Assert.Equal(new byte[] { 0x14, 0 }, Send("14 1E 00 00 00 00 06 64"));
            Assert.Equal(new byte[] { 0x14, 0x33 }, Send("14 1E 00 00 00 00"));
        }

        [Fact]
        public void FontParameters_AreTheCashboxPrinterFontSizes()
        {
            // принтер кассы — файл: строка 432 точки (B0 01), символ 12 × 25 точек, пустая строка 25 точек
            Assert.Equal(new byte[] { 0x26, 0, 0xB0, 0x01, 12, 25, 25 }, Send("26 1E 00 00 00 01"));
            // Font 7 gives the same sizes as font 1; fonts 8 and 0 are refused with 72, and a
            // wrong password with 4F.
            Assert.Equal(new byte[] { 0x26, 0, 0xB0, 0x01, 12, 25, 25 }, Send("26 1E 00 00 00 07"));
            Assert.Equal(new byte[] { 0x26, 0x72 }, Send("26 1E 00 00 00 08"));
            Assert.Equal(new byte[] { 0x26, 0x72 }, Send("26 1E 00 00 00 00"));
            Assert.Equal(new byte[] { 0x26, 0x4F }, Send("26 63 00 00 00 01"));
        }

        [Fact]
        public void ValueWrittenByOneCashbox_IsNotSeenByAnother()
        {
            // TBL00001 and TBL00002 are not running cashboxes; each Tables call opens its own
            // repository by cashbox number.
            var first = Tables("TBL00001");
            first[1].GetField(1, 1).SetValue(new byte[] { 7 });

            // The other cashbox still reads the default 1, and a new FrTables for the first
            // cashbox reads 7, so the value was stored per cashbox and not only held in the first
            // object.
            Assert.Equal(new byte[] { 1 }, Tables("TBL00002")[1].GetField(1, 1).GetValue());
            Assert.Equal(new byte[] { 7 }, Tables("TBL00001")[1].GetField(1, 1).GetValue());
        }

        /// <summary>Таблицы ФР кассы с её базой, как их собирает ФР кассы (CashboxFiscalRegister)</summary>
        private static FrTables Tables(string cashbox)
        {
            // Only table 1 (GeneralParamsRecord) is registered, which is the one table these tests
            // use.
            var storage = new TableFieldValuesTablesStorage(new CashboxRepository(cashbox), EmulatorModelEnum.ShtrihMFr);
            return new FrTables(storage, EmulatorModelEnum.ShtrihMFr, new Dictionary<byte, Table> { { 1, new GeneralParamsRecord() } });
        }
    }
}
