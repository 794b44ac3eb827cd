using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities
{
	internal class SectionSettings : AbstractEntity
	{
		public virtual string Code { get; set; }
		public virtual bool IsVAT { get; set; }
		public virtual byte? TaxPercent { get; set; }
	}
}
