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
	public IQueryable<T> daahaf<T>() where T : class, new() => _repository.GetAll<T>();

	/// <summary>Вставка</summary>
	public T daahag<T>(T entity) where T : class => _repository.Add(entity);

	/// <summary>Изменение</summary>
	public T daahah<T>(T entity) where T : class => _repository.Update(entity);

	/// <summary>Удаление</summary>
	public void daahai<T>(T entity) where T : class => _repository.Delete(entity);

	/// <summary>Начало транзакции</summary>
	public void daahac() => _repository.BeginTransaction();

	/// <summary>Фиксация транзакции</summary>
	public void daahad() => _repository.Save();

	/// <summary>Откат транзакции</summary>
	public void daahae() => _repository.RollBack();

	/// <summary>Восстановление сущности по базе: значения записи читаются в неё, а нет записи — она записывается снова.</summary>
	public void daahaj(AbstractEntity entity) => _repository.SaveBySql(entity);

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
			throw rywmuo.gslqgp((SQLite3.Result)ex.Result, ex.Message);
		}
	}
}

/// <summary>
/// Ошибка SQLite с её кодом.
/// </summary>
internal class rywmuo : Exception
{
	public SQLite3.Result Result { get; }

	protected rywmuo(SQLite3.Result result, string message) : base(message)
	{
		Result = result;
	}

	public static rywmuo gslqgp(SQLite3.Result result, string message) => new rywmuo(result, message);
}
