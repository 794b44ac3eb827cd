using System;
using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities
{
	/// <summary>
	/// смена
	/// </summary>
	internal class Shift : AbstractEntity
	{
		public virtual int Number { get; set; }
		public virtual DateTime? OpenedAt { get; set; }
		public virtual DateTime? ClosedAt { get; set; }
		public virtual DateTime? LastOperationDate { get; set; }
		[Ignore]
		[Obsolete]
		public virtual NonNullable Current { get; protected internal set; }
		public virtual decimal SellAmount { get; set; }
		public virtual decimal ReturnSellAmount { get; set; }
		public virtual decimal BuyAmount { get; set; }
		public virtual decimal ReturnBuyAmount { get; set; }
	    public Shift()
		{
			Current = new NonNullable();
		}
	}
}
