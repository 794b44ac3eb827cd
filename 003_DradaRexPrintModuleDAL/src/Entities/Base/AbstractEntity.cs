using DradaRex.PrintModule.DAL.Extensions;
using DradaRex.Utils;

namespace DradaRex.PrintModule.DAL.Entities.Base
{
	/// <summary>
	/// The abstract entity.
	/// </summary>
	internal abstract class AbstractEntity : EntityBase, IEntity
	{
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>
		/// The id.
		/// </value>
		[PrimaryKey]
		[AutoIncrement]
		public virtual int Id { get; set; }
	}
}
