using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities.Registers.Base
{
	internal abstract class AbstractRegister : AbstractEntity
	{
		public virtual byte Number { get; set; }
	}
}
