using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities
{
	/// <summary>
	/// The user.
	/// </summary>
	internal class User : AbstractEntity
	{
		public virtual string UserName { get; set; }
		public virtual string FullName { get; set; }
		public virtual string Password { get; set; }
		public virtual string Token { get; set; }
	}
}
