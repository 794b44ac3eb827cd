using System;
using System.IO;

namespace DradaRex.PrintModule.DAL
{
	/// <summary>
	/// Сведения о программе для хранилища.
	/// </summary>
	internal static class AppInfo
	{
		/// <summary>
		/// Нужно ли переносить базу старой версии (DbContext0.3.2.sqlite из каталога платформы). Новая установка её не несёт.
		/// </summary>
		public static bool NeedDatabaseMigration { get; set; }
	}

	/// <summary>
	/// Каталоги программы.
	/// </summary>
	internal static class AppDirs
	{
		/// <summary>
		/// Каталог установки программы.
		/// </summary>
		public static string BaseDirectory => AppDomain.CurrentDomain.BaseDirectory;
	}

	internal static class DbExtension
	{
		/// <summary>
		/// Dapper к соединению sqlite-net не применяется: регистрировать нечего.
		/// </summary>
		public static void RegisterDapper(SQLite.SQLiteConnection connection)
		{
		}
	}
}
