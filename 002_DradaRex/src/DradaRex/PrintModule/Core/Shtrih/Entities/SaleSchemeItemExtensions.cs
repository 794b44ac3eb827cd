using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Entities.Sale;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Entities
{
    internal static class SaleSchemeItemExtensions
    {
        public static IEnumerable<SaleSchemeItem> FilterNullVATSchemeItems(this IEnumerable<SaleSchemeItem> saleSchemeItems)
        {
            if (saleSchemeItems.IsNullOrEmpty())
                yield break;
            foreach (var saleSchemeItem in saleSchemeItems)
            {
                if (saleSchemeItem.VATRate != null)
                    yield return saleSchemeItem;
            }
        }

        public static IEnumerable<SaleSchemeItem> OrderByVATOfSaleSchemeItems(this IEnumerable<SaleSchemeItem> saleSchemeItems)
        {
            return saleSchemeItems.FilterNullVATSchemeItems().OrderBy(x => x.RawVATGroup);
        }
    }
}
