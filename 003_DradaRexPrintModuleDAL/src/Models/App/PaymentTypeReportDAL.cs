using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.DAL.Models.App
{
	/// <summary>
	/// Сумма оплат одного вида за смену.
	/// </summary>
	internal class PaymentTypeReportDAL
	{
		public PaymentTypeEnum Type { get; set; }

		public decimal Sum { get; set; }
	}
}
