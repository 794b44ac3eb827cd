using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;

using SQLite;

using DradaRex.Utils;
using DradaRex.PrintModule.DAL.Extensions;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base;
#pragma warning disable 612
#pragma warning disable 618

namespace DradaRex.PrintModule.DAL.Repositories.InnerRepositories
{
	/// <summary>
	/// Локальный репозиторий для хранения данных
	/// </summary>
	/// <summary>
	/// Local repository for data storage
	/// </summary>
	internal class LocalRepository : ILocalRepository, IDisposable
	{
		private const string DatabaseKey = "<database-key>";

		#region Конструкторы / Constructors

		public LocalRepository(string baseDirectory, string hardwareKey)
		{
			#region Пересохранение базы хранилища на новую версию

			if (AppInfo.NeedDatabaseMigration)
			{
				//Получаем имя дирректории по разрядности процесса
				//Getting the directory name by the process bitness
				string platformDir = System.Environment.Is64BitProcess ? "x64" : "OfflineInvoice";

				string dbName = "DbContext0.3.2.sqlite";

				//Получаем путь к базе в основной дирректории
				//Getting the base path in the main directory
				string dbPath =
					Path.Combine(AppDirs.BaseDirectory, dbName);

				//Если файла базы нет, то...
				//If there is no base file, then...
				if (!File.Exists(dbPath))
				{
					//Копируем базу из дирректории платформы
					//Copy base from the platform directory
					File.Copy(Path.Combine(AppDirs.BaseDirectory, platformDir, dbName), dbPath);
				}
			}
			#endregion

			DbPath = Path.Combine(baseDirectory, (hardwareKey ?? "") + Constants.Constants.DB_FILE_NAME);
			InitLazy();
			Init();

			//Создание таблиц
			//Tables creation
			Main.CreateTable<Cashbox>();
			Main.CreateTable<Feature>();
			Main.CreateTable<Shift>();
			Main.CreateTable<TableFieldValue>();
			Main.CreateTable<User>();
			Main.CreateTable<SectionSettings>();
			Main.CreateTable<Entities.OfflineQueueItems.Base.OfflineQueueItemBase>();
			Main.CreateTable<Entities.OfflineQueueItems.Base.OfflineQueueItemBaseFix>();
			Main.CreateTable<MoneyPlacementQueueItem>();
			Main.CreateTable<TicketQueueItem>();
			Main.CreateTable<XReportQueueItem>();
			Main.CreateTable<ZReportQueueItem>();
			Main.CreateTable<Entities.Registers.MoneyRegister>();
			Main.CreateTable<Entities.Registers.OperationRegister>();
			Main.Trace = false;
			Main.Tracer = (x => Logger.WriteError(x));
			DbExtension.RegisterDapper(Main);

			UpdateFromBilds139To140();
		}

		#endregion

		#region Свойства / Properties

		private Lazy<SQLiteConnection> _mainLazy;
		private bool _isInitialized;

		private SQLiteConnection Main
		{
			get { return _mainLazy.Value; }
		}
		/// <summary>
		/// Адрес хранилища
		/// </summary>
		/// <summary>
		/// The storage address
		/// </summary>
		public string DbPath { get; private set; }
		/// <summary>
		/// Признак выполненной инициализации базы
		/// </summary>
		/// <summary>
		/// Whether the database initialization is done
		/// </summary>
		public bool IsInitialized
		{
			get { return _isInitialized; }
			private set { _isInitialized = value; }
		}
		#endregion

		#region Методы / Methods

		/// <summary>
		/// Создание отложенного подключения к БД
		/// </summary>
		/// <summary>
		/// Creating the lazy DB connection
		/// </summary>
		private void InitLazy()
		{
			_mainLazy = new Lazy<SQLiteConnection>(CreateConnection);
		}

		/// <summary>
		/// Инициализация БД
		/// </summary>
		/// <summary>
		/// DB initialization
		/// </summary>
		private void Init()
		{
			if (IsInitialized)
				return;
			_mainLazy.Value.Execute(Constants.Constants.INIT_SQL_USER_VERSION);
			IsInitialized = true;
		}

		private SQLiteConnection CreateConnection()
		{
			return new SQLiteConnection(new SQLiteConnectionString(DbPath, true, DatabaseKey, null, null, null));
		}

		/// <summary>
		/// Обновление SQLite-базы до указанной версии (сборки)
		/// </summary>
		/// <summary>
		/// SQLite-database update to the specified version (build)
		/// </summary>
		private void UpdateFromBilds139To140()
		{
			IQueryable<OfflineQueueItemBaseFix> query = GetAll<OfflineQueueItemBaseFix>();
			if (!query.Any())
				return;
			BeginTransaction();
			foreach (var item in query)
			{
				if (item.SerializedContent.Contains("OfflineInvoice"))
				{
					TicketQueueItem ticket = new TicketQueueItem();
					ticket.OfflineNumber = item.OfflineNumber;
					ticket.SerializedContent = item.SerializedContent;
					ticket.CreationDateTime = item.CreationDateTime;
					Add(ticket);
					Delete(item);
				}
				else if (item.SerializedContent.Contains("MoneyPlacementQueueItem"))
				{
					var moneyPlacement = new MoneyPlacementQueueItem
					{
						SerializedContent = item.SerializedContent,
						CreationDateTime = item.CreationDateTime
					};
					Add(moneyPlacement);
					Delete(item);
				}
				else if (item.SerializedContent.Contains("ZReport"))
				{
					var zReport = new ZReportQueueItem
					{
						SerializedContent = item.SerializedContent,
						CreationDateTime = item.CreationDateTime
					};
					Add(zReport);
					Delete(item);
				}
				else
				{
					var xReport = new XReportQueueItem
					{
						SerializedContent = item.SerializedContent,
						CreationDateTime = item.CreationDateTime
					};
					Add(xReport);
					Delete(item);
				}
			}
			Save();
		}

		/// <summary>
		/// Начало транзакции
		/// </summary>
		/// <summary>
		/// Transaction start
		/// </summary>
		public void BeginTransaction()
		{
			Main.BeginTransaction();
		}
		/// <summary>
		/// Проброс данных на сейв в БД
		/// </summary>
		/// <summary>
		/// Data breakthrough on save to DB
		/// </summary>
		public void Save()
		{
			if (_mainLazy.IsValueCreated)
				Main.Commit();
		}
		/// <summary>
		/// Проброс данных на откат по импорту в БД
		/// </summary>
		/// <summary>
		/// Data breakthrough on rollback to DB import
		/// </summary>
		public void RollBack()
		{
			if (_mainLazy.IsValueCreated)
				Main.Rollback();
		}
		/// <summary>
		/// Выдача требуемого элемента
		/// </summary>
		/// <summary>
		/// Issuance of a required element
		/// </summary>
		/// <typeparam name="TObject"></typeparam>
		/// <returns></returns>
		public IQueryable<TObject> GetAll<TObject>() where TObject : class, new()
		{
			return Main.Table<TObject>().AsQueryable();
		}
		/// <summary>
		/// Добавление обЪекта
		/// </summary>
		/// <summary>
		/// Object addition
		/// </summary>
		/// <typeparam name="TObject"></typeparam>
		/// <param name="item"></param>
		/// <returns></returns>
		public TObject Add<TObject>(TObject item) where TObject : class
		{
			Main.Insert(item);
			return item;
		}
		/// <summary>
		/// Редактирование обЪекта
		/// </summary>
		/// <summary>
		/// Object editing
		/// </summary>
		/// <typeparam name="TObject"></typeparam>
		/// <param name="item"></param>
		/// <returns></returns>
		public TObject Update<TObject>(TObject item) where TObject : class
		{
			Main.Update(item);
			return item;
		}	
		/// <summary>
		/// Удаление обЪекта
		/// </summary>
		/// <summary>
		/// Object removal
		/// </summary>
		/// <typeparam name="TObject"></typeparam>
		/// <param name="item"></param>
		public void Delete<TObject>(TObject item) where TObject : class
		{
			Main.Delete(item);
		}

		public bool SaveBySql(object save)
		{
			TableMapping mapping =    Main.GetMapping(save.GetType(), CreateFlags.None);
			var obj = mapping.PK.GetValue(save);
			object record;
			try
			{
				record = Main.Get(obj,mapping);
			}
			catch (InvalidOperationException)
			{
			Add(save);
				return true;
			}
			foreach (var member in  mapping.Columns)
			{
				var v = member.GetValue(record);
				  member.SetValue(save, v);
			}
			return true;
		}
		/// <summary>
		/// Освобождение хэндла
		/// </summary>
		/// <summary>
		/// Releasing the handle
		/// </summary>
		public void Dispose()
		{
			if (!_mainLazy.IsValueCreated)
				return;
			Main.Close();
			Main?.Dispose();
			InitLazy();
		}

		#endregion
	}
}
