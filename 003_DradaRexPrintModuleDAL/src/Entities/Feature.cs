using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities
{
	/// <summary>
	/// The feature.
	/// </summary>
	internal class Feature : AbstractEntity
	{
		public virtual string Name { get; set; }
	}
}
