using DradaRex.PrintModule.DAL.Entities.Registers.Base;

namespace DradaRex.PrintModule.DAL.Entities.Registers
{
	internal class MoneyRegister : AbstractRegister
	{
		public virtual decimal Value { get; set; }
	}
}
