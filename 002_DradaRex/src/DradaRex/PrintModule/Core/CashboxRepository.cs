using System;

namespace DradaRex.PrintModule.Core
{
	/// <summary>
	/// База кассы с данным заводским номером (файл &lt;номер&gt;DB_FILE_NAME в каталоге данных программы).
	/// </summary>
	internal class CashboxRepository : SqliteContext
	{
		public CashboxRepository(string fiscalNumber) : base(fiscalNumber)
		{
		}

		public T Execute<T>(Func<T> action) => Transaction(action);

		public void Execute(Action action) => Transaction(action);

		/// <summary>Закрывает файл базы; следующее обращение откроет его снова.</summary>
		public void Close() => Reset();
	}
}
