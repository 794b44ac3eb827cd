using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.Core
{
	/// <summary>
	/// Настройки кассы, пользователи и признаки в базе кассы.
	/// </summary>
	internal class DataRepository : SqliteContext
	{
		public DataRepository(string fiscalNumber) : base(fiscalNumber)
		{
		}

		public TEntity Add<TEntity>(TEntity entity) where TEntity : AbstractEntity => Save(entity);

		public TEntity AddOrUpdate<TEntity>(TEntity entity) where TEntity : AbstractEntity => Save(entity);

		public void SaveChanges() => Commit();
	}
}
