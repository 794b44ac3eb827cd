namespace DradaRex.PrintModule.DAL.Entities
{
	/// <summary>
	/// The organization.
	/// </summary>
	internal class Organization 
	{
		public virtual string FullName { get; set; }
		public virtual string Xin { get; set; }
		public virtual string VatNumber { get; set; }
		public virtual string VatSeria { get; set; }
	}
}
