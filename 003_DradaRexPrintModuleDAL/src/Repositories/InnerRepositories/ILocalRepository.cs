/*
 * Declares the contract for local storage: transaction control, generic queries and writes,
 * SaveBySql, and Dispose. DeviceDatabase forwards its operations here and uses Save as the commit
 * step.
 */
using System;
using System.Linq;

namespace DradaRex.PrintModule.DAL.Repositories.InnerRepositories
{
	/// <summary>
	/// Локальное хранилище данных
	/// </summary>
	internal interface ILocalRepository : IDisposable
	{
		string DbPath { get; }
		bool IsInitialized { get; }
		void BeginTransaction();
		void Save();
		void RollBack();
		IQueryable<TObject> GetAll<TObject>() where TObject : class, new();
		TObject Add<TObject>(TObject item) where TObject : class;
		TObject Update<TObject>(TObject item) where TObject : class;
		void Delete<TObject>(TObject item) where TObject : class;
		bool SaveBySql(object save);
	}
}
