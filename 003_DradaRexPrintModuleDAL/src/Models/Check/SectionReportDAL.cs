namespace DradaRex.PrintModule.DAL.Models.Check
{
	/// <summary>
	/// Итог отдела (или скидок, надбавок) по одному типу операций за смену: сумма и число операций.
	/// </summary>
	internal struct SectionReportDAL
	{
		public decimal Amount { get; set; }

		public int Count { get; set; }
	}
}
