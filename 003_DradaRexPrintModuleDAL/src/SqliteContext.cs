/*
 * Adds the IEntityContext members to SqliteContext. Get and GetAll both run Query, Remove runs
 * Delete, and the explicit Save and SaveLater go to Commit and CommitAll respectively.
 */
using System.Linq;

using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities.Base;

internal partial class SqliteContext : IEntityContext, IUnitOfWork
{
	public IQueryable<TEntity> Get<TEntity>() where TEntity : AbstractEntity, new() => Query<TEntity>();

	public IQueryable<TEntity> GetAll<TEntity>() where TEntity : AbstractEntity, new() => Query<TEntity>();

	void IEntityContext.Save() => Commit();

	public void Remove<TEntity>(TEntity entity) where TEntity : AbstractEntity => Delete(entity);

	void IEntityContext.SaveLater() => CommitAll();
}
