using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
	/// <summary>
	/// Хранит данные о сумме и типа соответсвующей оплаты
	/// </summary>
	internal class MoneyTypeAndSum
	{
		public MoneyTypeAndSum(decimal sum, PaymentTypeEnum type)
		{
			Sum = sum;
			Type = type;
		}

		public decimal Sum { get; set; }

		public PaymentTypeEnum Type { get; }
	}
}
