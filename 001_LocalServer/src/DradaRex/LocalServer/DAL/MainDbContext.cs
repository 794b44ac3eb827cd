/*
 * Entity Framework Core context for the local SQLite database, plus a static factory that builds a
 * new context from a process-wide connection string. OnModelCreating configures what the entity
 * classes cannot express by convention: the composite key and both foreign keys of the
 * cashbox-user link, uniqueness of the cashbox number, and the one-to-many chain from shift state
 * to operation summaries to payment summaries.
 */
using Microsoft.EntityFrameworkCore;
using DradaRex.LocalServer.DAL.Entities;

namespace DradaRex.LocalServer.DAL
{
    /// <summary>
    /// База данных локального сервера (SQLite)
    /// </summary>
    public class MainDbContext : DbContext
    {
        public MainDbContext(DbContextOptions<MainDbContext> options) : base(options)
        {
        }

        public DbSet<User> Users { get; set; }
        public DbSet<Cashbox> Cashboxes { get; set; }
        public DbSet<CashboxState> CashboxStates { get; set; }
        public DbSet<OperationSummary> OperationSummaries { get; set; }
        public DbSet<PaymentSummary> PaymentSummaries { get; set; }
        public DbSet<OfflineRequest> OfflineRequests { get; set; }
        public DbSet<LastOperation> LastOperations { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // CashboxUser has no Id property. Without this composite key, EF Core would find no
            // primary key for it.
            modelBuilder.Entity<CashboxUser>().HasKey(x => new { x.CashboxId, x.UserId });
            modelBuilder.Entity<CashboxUser>().HasOne(x => x.Cashbox).WithMany(x => x.Users).HasForeignKey(x => x.CashboxId);
            modelBuilder.Entity<CashboxUser>().HasOne(x => x.User).WithMany().HasForeignKey(x => x.UserId);
            // Lookups elsewhere call Single or SingleAsync on UniqueNumber. This index keeps such
            // a match to at most one row in the database.
            modelBuilder.Entity<Cashbox>().HasIndex(x => x.UniqueNumber).IsUnique();
            modelBuilder.Entity<CashboxState>().HasMany(x => x.OperationsSummary).WithOne(x => x.State);
            modelBuilder.Entity<OperationSummary>().HasMany(x => x.PaymentsSummary).WithOne(x => x.OperationSummary);
        }
    }

    /// <summary>
    /// Создаёт контексты базы данных; строку подключения задаёт AppBootstrap при запуске
    /// </summary>
    public static class Provider
    {
        public static string ConnectionString { get; set; } = "Data Source=localserver.db";

        /// <summary>
        /// Each call creates a new context, which the caller owns and must dispose.
        /// ConnectionString has to be set before the first call for the new value to apply.
        /// </summary>
        public static MainDbContext GetContext()
        {
            var options = new DbContextOptionsBuilder<MainDbContext>().UseSqlite(ConnectionString).Options;
            return new MainDbContext(options);
        }
    }
}
