using DradaRex.PrintModule.Core.SalesPoint.Models.Product;

namespace DradaRex.PrintModule.Core.Modifier.Models
{
	internal class PositionModel : ModelBase
	{
		public long? ProductId { get; set; }
		public ushort SectionCode { get; set; }
		public decimal Quantity { get; set; }
		public decimal Price { get; set; }
		public decimal Total { get; set; }

		public decimal? Discount { get; set; }
		public string UnitName { get; set; }

		public ProductItem Product { get; set; }
	}
}
