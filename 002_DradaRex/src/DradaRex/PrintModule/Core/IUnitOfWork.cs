using System.Linq;

using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.Core
{
	/// <summary>
	/// Чтение и запись сущностей базы кассы.
	/// </summary>
	internal interface IUnitOfWork
	{
		IQueryable<TEntity> GetAll<TEntity>() where TEntity : AbstractEntity, new();

		TEntity Save<TEntity>(TEntity entity) where TEntity : AbstractEntity;
	}
}
