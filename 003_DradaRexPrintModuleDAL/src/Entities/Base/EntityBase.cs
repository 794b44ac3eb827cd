namespace DradaRex.PrintModule.DAL.Entities.Base
{
	/// <summary>
	/// Основа сущностей хранилища.
	/// </summary>
	internal abstract class EntityBase
	{
	}
}
