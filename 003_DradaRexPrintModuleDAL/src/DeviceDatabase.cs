using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DradaRex.PrintModule.DAL.Entities.Base;
using DradaRex.PrintModule.DAL.Repositories.InnerRepositories;

/// <summary>
/// База данных устройства, над которой работает SqliteContext: операции локального хранилища.
/// </summary>
internal class DeviceDatabase : IDisposable
{
	private readonly ILocalRepository _repository;

	protected DeviceDatabase(ILocalRepository repository)
	{
		_repository = repository;
	}

	/// <summary>Выборка</summary>
	public IQueryable<T> QueryEntities<T>() where T : class, new() => _repository.GetAll<T>();

	/// <summary>Вставка</summary>
	public T InsertEntity<T>(T entity) where T : class => _repository.Add(entity);

	/// <summary>Изменение</summary>
	public T UpdateEntity<T>(T entity) where T : class => _repository.Update(entity);

	/// <summary>Удаление</summary>
	public void DeleteEntity<T>(T entity) where T : class => _repository.Delete(entity);

	/// <summary>Начало транзакции</summary>
	public void BeginDbTransaction() => _repository.BeginTransaction();

	/// <summary>Фиксация транзакции</summary>
	public void CommitDbTransaction() => _repository.Save();

	/// <summary>Откат транзакции</summary>
	public void RollBackDbTransaction() => _repository.RollBack();

	/// <summary>Восстановление сущности по базе: значения записи читаются в неё, а нет записи — она записывается снова.</summary>
	public void RestoreEntityFromDb(AbstractEntity entity) => _repository.SaveBySql(entity);

	public void Dispose() => _repository.Dispose();
}

/// <summary>
/// Файл базы устройства: корневой каталог и ключ устройства (см. LocalRepository).
/// </summary>
internal class DeviceDatabaseFile : DeviceDatabase
{
	public DeviceDatabaseFile(string rootDirectory, string path) : base(Open(rootDirectory, path))
	{
	}

	private static ILocalRepository Open(string rootDirectory, string path)
	{
		try
		{
			return new LocalRepository(rootDirectory, path);
		}
		catch (SQLite.SQLiteException ex)
		{
			throw SQLiteResultException.CreateSqliteError((SQLite3.Result)ex.Result, ex.Message);
		}
	}
}

/// <summary>
/// Ошибка SQLite с её кодом.
/// </summary>
internal class SQLiteResultException : Exception
{
	public SQLite3.Result Result { get; }

	protected SQLiteResultException(SQLite3.Result result, string message) : base(message)
	{
		Result = result;
	}

	public static SQLiteResultException CreateSqliteError(SQLite3.Result result, string message) => new SQLiteResultException(result, message);
}
