namespace DradaRex.Constants
{
	internal static partial class Constants
	{
		/// <summary>
		/// Имя файла локальной базы; перед ним стоит ключ устройства (заводской номер кассы).
		/// </summary>
		public const string DB_FILE_NAME = "DbContext0.3.2.sqlite";

		/// <summary>
		/// Выполняется при открытии базы; строк не возвращает.
		/// </summary>
		public const string INIT_SQL_USER_VERSION = "PRAGMA user_version = 1";
	}
}
