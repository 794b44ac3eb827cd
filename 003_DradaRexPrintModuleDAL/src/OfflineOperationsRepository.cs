/*
 * Wraps SqliteContext for the queue of offline operations. Each public method forwards to an
 * inherited member, so transactions, queries, removal of OfflineQueueItemBase items and commits
 * follow SqliteContext's own behaviour.
 */
using System;
using System.Linq;

using DradaRex.PrintModule.DAL.Entities.Base;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base;

namespace DradaRex.PrintModule.DAL
{
	/// <summary>
	/// Очередь операций, сделанных без связи, в базе кассы.
	/// </summary>
	internal class OfflineOperationsRepository : SqliteContext
	{
		public OfflineOperationsRepository(string fiscalNumber) : base(fiscalNumber)
		{
		}

		/// <summary>
		/// This overload hands back whatever the action returns from inside Transaction.
		/// </summary>
		public T ExecuteInTransaction<T>(Func<T> action) => Transaction(action);

		public void ExecuteInTransaction(Action action) => Transaction(action);

		public IQueryable<T> GetItems<T>() where T : AbstractEntity, new() => Query<T>();

		public void RemoveOfflineItem(OfflineQueueItemBase item) => Delete(item);

		public void SaveChanges() => Commit();
	}
}
