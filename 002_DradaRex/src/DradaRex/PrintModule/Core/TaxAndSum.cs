using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
	/// <summary>
	/// Представялет собой Модель ставки и суммы ставки
	/// </summary>
	internal class TaxAndSum 
	{
		public TaxTypeEnum Tax { get; set; }
		public decimal Percent { get; set; }
		public decimal Sum { get; set; }
	}
}
