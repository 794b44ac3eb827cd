using System.Linq;

using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL
{
	/// <summary>
	/// Контекст сущностей: записи сразу (Save) или отложенно до SaveLater().
	/// </summary>
	internal interface IEntityContext
	{
		IQueryable<TEntity> Get<TEntity>() where TEntity : AbstractEntity, new();

		TEntity Save<TEntity>(TEntity entity) where TEntity : AbstractEntity;

		/// <summary>Фиксирует выполненные изменения</summary>
		void Save();

		void Remove<TEntity>(TEntity entity) where TEntity : AbstractEntity;

		void SaveLater<TEntity>(TEntity entity) where TEntity : AbstractEntity;

		/// <summary>Выполняет отложенные изменения одной транзакцией</summary>
		void SaveLater();
	}
}
