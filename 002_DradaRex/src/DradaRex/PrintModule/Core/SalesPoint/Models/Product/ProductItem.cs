namespace DradaRex.PrintModule.Core.SalesPoint.Models.Product
{
	/// <summary>
	/// Товар точки продаж, к которому относится позиция чека (<see cref="Modifier.Models.PositionModel.Product"/>).
	/// </summary>
	internal class ProductItem
	{
	}
}
