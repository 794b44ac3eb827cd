using DradaRex.PrintModule.DAL.Entities.Registers.Base;

namespace DradaRex.PrintModule.DAL.Entities.Registers
{
	internal class OperationRegister : AbstractRegister
	{
		public virtual ushort Value { get; set; }
	}
}
