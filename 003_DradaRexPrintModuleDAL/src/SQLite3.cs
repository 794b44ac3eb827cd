using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using SQLitePCL;

public static class SQLite3
{
	private const string LibraryPath = "sqlite3";

	public enum Result
	{
		OK = 0,
		Error = 1,
		Internal = 2,
		Perm = 3,
		Abort = 4,
		Busy = 5,
		Locked = 6,
		NoMem = 7,
		ReadOnly = 8,
		Interrupt = 9,
		IOError = 10,
		Corrupt = 11,
		NotFound = 12,
		Full = 13,
		CannotOpen = 14,
		LockErr = 15,
		Empty = 16,
		SchemaChngd = 17,
		TooBig = 18,
		Constraint = 19,
		Mismatch = 20,
		Misuse = 21,
		NotImplementedLFS = 22,
		AccessDenied = 23,
		Format = 24,
		Range = 25,
		NonDBFile = 26,
		Notice = 27,
		Warning = 28,
		Row = 100,
		Done = 101
	}

	public enum ExtendedResult
	{
		IOErrorRead = (int)Result.IOError | (1 << 8),
		IOErrorShortRead = (int)Result.IOError | (2 << 8),
		IOErrorWrite = (int)Result.IOError | (3 << 8),
		IOErrorFsync = (int)Result.IOError | (4 << 8),
		IOErrorDirFSync = (int)Result.IOError | (5 << 8),
		IOErrorTruncate = (int)Result.IOError | (6 << 8),
		IOErrorFStat = (int)Result.IOError | (7 << 8),
		IOErrorUnlock = (int)Result.IOError | (8 << 8),
		IOErrorRdlock = (int)Result.IOError | (9 << 8),
		IOErrorDelete = (int)Result.IOError | (10 << 8),
		IOErrorBlocked = (int)Result.IOError | (11 << 8),
		IOErrorNoMem = (int)Result.IOError | (12 << 8),
		IOErrorAccess = (int)Result.IOError | (13 << 8),
		IOErrorCheckReservedLock = (int)Result.IOError | (14 << 8),
		IOErrorLock = (int)Result.IOError | (15 << 8),
		IOErrorClose = (int)Result.IOError | (16 << 8),
		IOErrorDirClose = (int)Result.IOError | (17 << 8),
		IOErrorSHMOpen = (int)Result.IOError | (18 << 8),
		IOErrorSHMSize = (int)Result.IOError | (19 << 8),
		IOErrorSHMLock = (int)Result.IOError | (20 << 8),
		IOErrorSHMMap = (int)Result.IOError | (21 << 8),
		IOErrorSeek = (int)Result.IOError | (22 << 8),
		IOErrorDeleteNoEnt = (int)Result.IOError | (23 << 8),
		IOErrorMMap = (int)Result.IOError | (24 << 8),
		LockedSharedcache = (int)Result.Locked | (1 << 8),
		BusyRecovery = (int)Result.Busy | (1 << 8),
		CannottOpenNoTempDir = (int)Result.CannotOpen | (1 << 8),
		CannotOpenIsDir = (int)Result.CannotOpen | (2 << 8),
		CannotOpenFullPath = (int)Result.CannotOpen | (3 << 8),
		CorruptVTab = (int)Result.Corrupt | (1 << 8),
		ReadonlyRecovery = (int)Result.ReadOnly | (1 << 8),
		ReadonlyCannotLock = (int)Result.ReadOnly | (2 << 8),
		ReadonlyRollback = (int)Result.ReadOnly | (3 << 8),
		AbortRollback = (int)Result.Abort | (2 << 8),
		ConstraintCheck = (int)Result.Constraint | (1 << 8),
		ConstraintCommitHook = (int)Result.Constraint | (2 << 8),
		ConstraintForeignKey = (int)Result.Constraint | (3 << 8),
		ConstraintFunction = (int)Result.Constraint | (4 << 8),
		ConstraintNotNull = (int)Result.Constraint | (5 << 8),
		ConstraintPrimaryKey = (int)Result.Constraint | (6 << 8),
		ConstraintTrigger = (int)Result.Constraint | (7 << 8),
		ConstraintUnique = (int)Result.Constraint | (8 << 8),
		ConstraintVTab = (int)Result.Constraint | (9 << 8),
		NoticeRecoverWAL = (int)Result.Notice | (1 << 8),
		NoticeRecoverRollback = (int)Result.Notice | (2 << 8),
	}

	public enum ColType : int
	{
		Integer = 1, Float = 2, Text = 3, Blob = 4, Null = 5
	}

	public enum ConfigOption : int
	{
		SingleThread = 1,
		MultiThread = 2,
		Serialized = 3,
	}


	public static Result Open(string filename, out sqlite3 db)
	{
		return (Result)raw.sqlite3_open(filename, out db);
	}

	public static Result Open(string filename, out sqlite3 db, int flags, string zVfs)
	{
		return (Result)raw.sqlite3_open_v2(filename, out db, flags, zVfs);
	}

	public static Result Close(sqlite3 db)
	{
		return (Result)raw.sqlite3_close(db);
	}

	public static Result Close2(sqlite3 db)
	{
		return (Result)raw.sqlite3_close_v2(db);
	}

	public static Result BusyTimeout(sqlite3 db, int milliseconds)
	{
		return (Result)raw.sqlite3_busy_timeout(db, milliseconds);
	}

	public static int Changes(sqlite3 db)
	{
		return raw.sqlite3_changes(db);
	}

	public static sqlite3_stmt Prepare2(sqlite3 db, string query)
	{
		sqlite3_stmt s = null;
		var r = raw.sqlite3_prepare_v2(db, query, out s);
		if (r != 0)
		{
			throw SQLiteResultException.CreateSqliteError((Result)r, GetErrmsg(db));
		}
		return s;
	}

	public static Result Step(sqlite3_stmt stmt)
	{
		return (Result)raw.sqlite3_step(stmt);
	}

	public static Result Reset(sqlite3_stmt stmt)
	{
		return (Result)raw.sqlite3_reset(stmt);
	}

	public static Result Finalize(sqlite3_stmt stmt)
	{
		return (Result)raw.sqlite3_finalize(stmt);
	}

	public static long LastInsertRowid(sqlite3 db)
	{
		return raw.sqlite3_last_insert_rowid(db);
	}

	public static string GetErrmsg(sqlite3 db)
	{
		return raw.sqlite3_errmsg(db).utf8_to_string();
	}

	public static int BindParameterIndex(sqlite3_stmt stmt, string name)
	{
		return raw.sqlite3_bind_parameter_index(stmt, name);
	}

	public static int BindNull(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_bind_null(stmt, index);
	}

	public static int BindInt(sqlite3_stmt stmt, int index, int val)
	{
		return raw.sqlite3_bind_int(stmt, index, val);
	}

	public static int BindInt64(sqlite3_stmt stmt, int index, long val)
	{
		return raw.sqlite3_bind_int64(stmt, index, val);
	}

	public static int BindDouble(sqlite3_stmt stmt, int index, double val)
	{
		return raw.sqlite3_bind_double(stmt, index, val);
	}

	public static int BindText(sqlite3_stmt stmt, int index, string val, int n, IntPtr free)
	{
		return raw.sqlite3_bind_text(stmt, index, val);
	}

	public static int BindBlob(sqlite3_stmt stmt, int index, byte[] val, int n, IntPtr free)
	{
		return raw.sqlite3_bind_blob(stmt, index, val);
	}

	public static int ColumnCount(sqlite3_stmt stmt)
	{
		return raw.sqlite3_column_count(stmt);
	}

	public static string ColumnName(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_name(stmt, index).utf8_to_string();
	}

	public static string ColumnName16(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_name(stmt, index).utf8_to_string();
	}

	public static ColType ColumnType(sqlite3_stmt stmt, int index)
	{
		return (ColType)raw.sqlite3_column_type(stmt, index);
	}

	public static int ColumnInt(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_int(stmt, index);
	}

	public static long ColumnInt64(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_int64(stmt, index);
	}

	public static double ColumnDouble(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_double(stmt, index);
	}

	public static string ColumnText(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_text(stmt, index).utf8_to_string();
	}

	public static string ColumnText16(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_text(stmt, index).utf8_to_string();
	}

	public static byte[] ColumnBlob(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_blob(stmt, index).ToArray();
	}

	public static int ColumnBytes(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_bytes(stmt, index);
	}

	public static string ColumnString(sqlite3_stmt stmt, int index)
	{
		return raw.sqlite3_column_text(stmt, index).utf8_to_string();
	}

	public static byte[] ColumnByteArray(sqlite3_stmt stmt, int index)
	{
		if (ColumnBytes(stmt, index) > 0)
		{
			return ColumnBlob(stmt, index);
		}
		return new byte[0];
	}

	public static Result EnableLoadExtension(sqlite3 db, int onoff)
	{
		return (Result)raw.sqlite3_enable_load_extension(db, onoff);
	}

	public static int LibVersionNumber()
	{
		return raw.sqlite3_libversion_number();
	}

	public static Result GetResult(sqlite3 db)
	{
		return (Result)raw.sqlite3_errcode(db);
	}

	public static ExtendedResult ExtendedErrCode(sqlite3 db)
	{
		return (ExtendedResult)raw.sqlite3_extended_errcode(db);
	}

	public static sqlite3_backup BackupInit(sqlite3 destDb, string destName, sqlite3 sourceDb, string sourceName)
	{
		return raw.sqlite3_backup_init(destDb, destName, sourceDb, sourceName);
	}

	public static Result BackupStep(sqlite3_backup backup, int numPages)
	{
		return (Result)raw.sqlite3_backup_step(backup, numPages);
	}

	public static Result BackupFinish(sqlite3_backup backup)
	{
		return (Result)raw.sqlite3_backup_finish(backup);
	}

}

// Represents a database connection.
internal partial class SqliteContext
{
	private readonly string _dbPath;

	/// <summary>
	/// db file dir path
	/// </summary>
	public string DbPath => this._dbPath;

	private readonly DeviceDatabase _database;

	/// <summary>
	/// synchronized lock
	/// </summary>
	private readonly object _transactionLock = new object();

	/// <summary>
	/// action queue lock
	/// </summary>
	private readonly object _queueLock = new object();

	/// <summary>
	/// action queue
	/// </summary>
	private readonly LinkedList<PendingAction> _actionQueue = new LinkedList<PendingAction>();

	public SqliteContext(string path)
	{
		this._dbPath = path;
		this._database = SqliteDatabases.GetDatabase(path);
	}

	/// <summary>
	/// db get queryable
	/// </summary>
	/// <typeparam name="TEntity"></typeparam>
	/// <returns></returns>
	public IQueryable<TEntity> Query<TEntity>() where TEntity : DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity, new()
	{
		return this._database.QueryEntities<TEntity>();
	}

	/// <summary>
	/// save operation, primary key 0 insert, otherwise update
	/// </summary>
	/// <param name="entity"></param>
	/// <typeparam name="TEntity"></typeparam>
	/// <returns></returns>
	public TEntity Save<TEntity>(TEntity entity) where TEntity : DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity
	{
		PendingAction at = new(ActionState.Executed, ActionKind.Save, entity);
		lock (this._queueLock)
		{
			this._actionQueue.Remove(at);
			this._actionQueue.AddLast(at);
		}

		if (entity.Id == 0)
		{
			return this._database.InsertEntity<TEntity>(entity);
		}
		else
		{
			return this._database.UpdateEntity<TEntity>(entity);
		}
	}

	/// <summary>
	/// delete operation
	/// </summary>
	/// <param name="entity"></param>
	/// <typeparam name="TEntity"></typeparam>
	public void Delete<TEntity>(TEntity entity) where TEntity : DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity
	{
		PendingAction at = new(ActionState.Executed, ActionKind.Delete, entity);
		lock (this._queueLock)
		{
			this._actionQueue.Remove(at);
			this._actionQueue.AddLast(at);
		}

		this._database.DeleteEntity<TEntity>(entity);
	}

	public void SaveLater<TEntity>(TEntity entity) where TEntity : DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity
	{
		PendingAction at = new(ActionState.Pending, ActionKind.Save, entity);
		lock (this._queueLock)
		{
			this._actionQueue.Remove(at);
			this._actionQueue.AddLast(at);
		}
	}

	/// <summary>
	/// Commit the currently accumulated transaction actions
	/// </summary>
	public void Commit()
	{
		lock (this._queueLock)
		{
			var offsets = this._actionQueue.Where(it => it.State == ActionState.Executed).ToList();
			if (offsets.IsNullOrEmptyCollection())
			{
				return;
			}
			this._database.CommitDbTransaction();
			foreach (var at in offsets)
			{
				this._actionQueue.Remove(at);
			}
		}
	}

	/// <summary>
	/// Commit all action queue actions
	/// </summary>
	public void CommitAll()
	{
		lock (this._queueLock)
		{
			if (this._actionQueue.IsNullOrEmptyCollection())
			{
				return;
			}
			this._database.BeginDbTransaction();
			foreach (var at in this._actionQueue.Where(it => it.State == ActionState.Pending))
			{
				switch (at.Kind)
				{
					case ActionKind.Save:
						if (at.Entity.Id == 0)
						{
							this._database.InsertEntity<DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity>(at.Entity);
						}
						else
						{
							this._database.UpdateEntity<DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity>(at.Entity);
						}
						break;
					case ActionKind.Delete:
						this._database.DeleteEntity<DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity>(at.Entity);
						break;
					default:
						throw new NotSupportedException();
				}
			}
			this._database.CommitDbTransaction();
			this._actionQueue.Clear();
		}
	}

	/// <summary>
	/// Rollback and restore all entities that have not been committed
	/// </summary>
	public void Rollback()
	{
		lock (this._queueLock)
		{
			this._database.RollBackDbTransaction();
			foreach (var at in this._actionQueue.Where(it => ValueChoiceHelper.IsOneOf(it.Kind, new[] { ActionKind.Save, ActionKind.Delete })))
			{
				this._database.RestoreEntityFromDb(at.Entity);
			}
			this._actionQueue.Clear();
		}
	}

	/// <summary>
	/// Transaction execution, all changes Action will be ActionQueue.Then commit
	/// </summary>
	/// <param name="action"></param>
	/// <typeparam name="T"></typeparam>
	/// <returns></returns>
	public T Transaction<T>(Func<T> action)
	{
		if (!Monitor.TryEnter(this._transactionLock, TimeSpan.FromSeconds(30)))
		{
			throw new Exception(zwoozwwfon.t0b("EQMJXKO\u0004OZJ\\]\\JL^K]]OZ\u0010[UC]J"));
		}

		try
		{
			var a = action();
			this.CommitAll();
			return a;
		}
		catch (Exception)
		{
			this.Rollback();
			throw;
		}
		finally
		{
			try
			{
				this._actionQueue.Clear();
			}
			catch
			{
				// ignore
			}
			Monitor.Exit(this._transactionLock);
		}
	}

	/// <summary>
	/// Transaction execution, all changes Action will be ActionQueue.Then commit
	/// </summary>
	/// <param name="action"></param>
	public void Transaction(Action action) => this.Transaction<object?>(() =>
		{
			action();

			return null;
		});

	/// <summary>
	/// Release the database and clear the action queue
	/// </summary>
	public void Reset()
	{
		SqliteDatabases.Release(this.DbPath);
		_actionQueue.Clear();
	}

	/// <summary>
	/// pending action
	/// </summary>
	private readonly struct PendingAction
	{
		public readonly ActionState State;

		public readonly ActionKind Kind;

		public readonly DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity Entity;

		public PendingAction(ActionState state, ActionKind kind, DradaRex.PrintModule.DAL.Entities.Base.AbstractEntity entity)
		{
			this.State = state;
			this.Kind = kind;
			this.Entity = entity;
		}
	}

	private enum ActionState
	{
		Executed,
		Pending
	}

	private enum ActionKind
	{
		Save,
		Delete
	}
}

internal static class SqliteDatabases
{
	public static DeviceDatabase GetDatabase(string path)
	{
		return Databases.GetOrAdd(path, it =>
		{
			const string messageFormat = "BYJGODMO\u0004rb~fsNSx{NpxR~p\u0004EUOB";
			AppLog.WriteInfo(messageFormat);
			DeviceDatabase? sqliteDatabase = null;
			try
			{
				sqliteDatabase = new DeviceDatabaseFile(DataDirectories.DataRootDirectory, it);
			}
			catch (SQLiteResultException ex)
			{
				if (!ex.Message.Contains(zwoozwwfon.t0b("YB\u0010[UBO\\]")))
				{
					throw;
				}
				if (!TryRepair())
				{
					throw;
				}
				sqliteDatabase = new DeviceDatabaseFile(DataDirectories.DataRootDirectory, it);
			}
			catch (Exception e)
			{
				AppLog.nwbhey(zwoozwwfon.t0b("CBRFFOb}ba"), e.Message);
				throw;
			}
			AppLog.WriteInfo(zwoozwwfon.t0b("GoJc\u0017NUAqJQ\\JMZ\\qNRpq^CvJ^\\b\u0017\\K}jJO\\SCh|ap~"));
			return sqliteDatabase;
		});
	}

	private static bool TryRepair()
	{
		try
		{
			return ProcessLauncher.RunProcessWithoutWindow(rywmxn.vwyflv("", 58867), rywmxn.vwyflv("", 60307), true);
		}
		catch (Win32Exception)
		{
			AppLog.WriteWarning(rywmxn.vwyflv("", 58116));
		}
		return false;
	}

	private static readonly ConcurrentDictionary<string, DeviceDatabase> Databases = new();

	/// <summary>
	/// Release normal DB
	/// </summary>
	/// <param name="path"> dir path </param>
	public static void Release(string path)
	{
		if (Databases.TryGetValue(path, out var db))
		{
			db.RollBackDbTransaction();
		}
		db?.Dispose();
	}
}

public class AttributeInfo
{
	private System.Collections.Generic.IList<System.Reflection.CustomAttributeTypedArgument> _constructorArguments;
	private System.Collections.Generic.IList<System.Reflection.CustomAttributeNamedArgument> _namedArguments;
	private System.Reflection.ConstructorInfo _constructor;
	private System.Type _attributeType;

	public System.Collections.Generic.IList<System.Reflection.CustomAttributeTypedArgument> ConstructorArguments
	{
		get => this._constructorArguments;
		set => this._constructorArguments = value;
	}

	public System.Collections.Generic.IList<System.Reflection.CustomAttributeNamedArgument> NamedArguments
	{
		get => this._namedArguments;
		set => this._namedArguments = value;
	}

	public System.Reflection.ConstructorInfo Constructor
	{
		get => this._constructor;
		set => this._constructor = value;
	}

	public System.Type AttributeType
	{
		get => this._attributeType;
		set => this._attributeType = value;
	}

	public AttributeInfo(System.Reflection.CustomAttributeData attributeData)
	{
		this.AttributeType = attributeData.Constructor.DeclaringType;
		this.Constructor = attributeData.Constructor;
		this.ConstructorArguments = attributeData.ConstructorArguments;
		this.NamedArguments = attributeData.NamedArguments;
	}
}
