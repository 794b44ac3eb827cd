using System;
using DradaRex.PrintModule.DAL.Entities.Base;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base;
using DradaRex.PrintModule.DAL.Entities.Registers;
using DradaRex.PrintModule.DAL.Entities.Registers.Base;
using DradaRex.Utils;

namespace DradaRex.PrintModule.DAL.Entities
{
	/// <summary>
	/// Non Nullable.
	/// </summary>
	internal class NonNullable
	{
		/// <summary>
		/// The sell amount
		/// </summary>
		public decimal SellAmount { get; set; }
		/// <summary>
		/// The return sell amount
		/// </summary>
		public decimal ReturnSellAmount { get; set; }
		/// <summary>
		/// The buy amount
		/// </summary>
		public decimal BuyAmount { get; set; }
		/// <summary>
		/// The return buy amount
		/// </summary>
		public decimal ReturnBuyAmount { get; set; }
	}
}
