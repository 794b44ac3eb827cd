/*
 * Tests the print module's local storage classes: DataRepository, OfflineOperationsRepository and
 * EmulatorCashboxRepository. Each is keyed by a fiscal number and backed by a database file in the
 * shared test folder. Each test writes data and then reads it through a fresh object or after a
 * failed transaction, so the values must survive the round trip. The class runs in the "Print
 * module data" collection, one test at a time, alongside the cloud tests that use the same folder.
 */
using System;
using System.IO;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    [Collection("Print module data")]
    public class DalTests
    {
        private static readonly string Root = TestFolder.Root;

        // ключ базы у каждого теста свой: соединения кэшируются по ключу
        private static string NewFiscalNumber() => Guid.NewGuid().ToString("N").Substring(0, 12);

        [Fact]
        public void CashboxAndUsersAreReadBackAfterReopeningTheFile()
        {
            var fiscalNumber = NewFiscalNumber();
            var repository = new DataRepository(fiscalNumber);
            // AllowedVatValues is a byte array, and the test checks that it comes back element for
            // element.
            repository.Add(new Cashbox { Name = "Касса 1", Mode = WorkModeEnum.Offline, AllowedVatValues = new byte[] { 8, 12 } });
            repository.AddOrUpdate(new User { UserName = "cashier", Token = "token-1" });
            repository.SaveChanges();
            // Reset is called on the first repository before a second one opens the same key.
            repository.Reset();

            // The file name is the fiscal number followed by DB_FILE_NAME, inside the test root.
            Assert.True(File.Exists(Path.Combine(Root, fiscalNumber + DradaRex.Constants.Constants.DB_FILE_NAME)));
            var reopened = new DataRepository(fiscalNumber);
            var cashbox = reopened.GetAll<Cashbox>().Single();
            Assert.Equal("Касса 1", cashbox.Name);
            Assert.Equal(WorkModeEnum.Offline, cashbox.Mode);
            Assert.Equal(new byte[] { 8, 12 }, cashbox.AllowedVatValues);
            Assert.Equal("token-1", reopened.Query<User>().Single(u => u.UserName == "cashier").Token);
        }

        [Fact]
        public void OfflineItemIsListedRemovedAndRestoredWhenTheTransactionFails()
        {
            var queue = new OfflineOperationsRepository(NewFiscalNumber());
            queue.Save(new TicketQueueItem { OfflineNumber = "7", SerializedContent = "{}" });
            queue.Save(new ZReportQueueItem { SerializedContent = "{}" });
            queue.SaveChanges();
            var ticket = queue.GetItems<TicketQueueItem>().Single();

            // The exception escapes ExecuteInTransaction, and the removal made inside the failed
            // transaction must leave the ticket with OfflineNumber 7 in place.
            Assert.Throws<InvalidOperationException>(() => queue.ExecuteInTransaction(() =>
            {
                queue.RemoveOfflineItem(ticket);
                throw new InvalidOperationException();
            }));
            Assert.Equal("7", queue.GetItems<TicketQueueItem>().Single().OfflineNumber);

            // The committed transaction removes only the ticket, and the Z-report item stays, so
            // removal affects that one item and not its neighbours.
            queue.ExecuteInTransaction(() =>
            {
                queue.RemoveOfflineItem(queue.GetItems<TicketQueueItem>().Single());
                queue.SaveChanges();
            });
            Assert.Empty(queue.GetItems<TicketQueueItem>());
            Assert.Single(queue.GetItems<ZReportQueueItem>());
        }

        [Fact]
        public void TableFieldValuesAreStoredThroughTheEntityContext()
        {
            var fiscalNumber = NewFiscalNumber();
            var worker = new EmulatorCashboxRepository(fiscalNumber);
            IEntityContext context = worker;
            context.Save(new TableFieldValue { TableNumber = 1, RowNumber = 1, FieldNumber = 2, Value = new byte[] { 1, 2, 3 } });
            context.Save();
            // After SaveLater with an item, Get still returns a single row; the second value is
            // written only by the later SaveLater() call.
            context.SaveLater(new TableFieldValue { TableNumber = 1, RowNumber = 1, FieldNumber = 3, Value = new byte[] { 4 } });
            Assert.Single(context.Get<TableFieldValue>());
            context.SaveLater();
            // The database is closed, and a new repository on the same key must then find both
            // values.
            worker.CloseCashboxDatabase();

            IEntityContext reopened = new EmulatorCashboxRepository(fiscalNumber);
            Assert.Equal(new byte[] { 1, 2, 3 }, reopened.Get<TableFieldValue>().Single(v => v.FieldNumber == 2).Value);
            Assert.Equal(new byte[] { 4 }, reopened.Get<TableFieldValue>().Single(v => v.FieldNumber == 3).Value);
        }
    }
}
