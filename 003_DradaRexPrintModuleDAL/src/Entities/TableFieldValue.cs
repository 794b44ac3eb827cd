using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities
{
	internal class TableFieldValue : AbstractEntity
	{
		public virtual byte? Emulator { get; set; }
		public virtual byte TableNumber  { get; set; }
		public virtual ushort RowNumber  { get; set; }
		public virtual byte FieldNumber  { get; set; }
		public virtual string Code  { get; set; }
		public virtual byte[] Value { get; set; }
		
	}
}
