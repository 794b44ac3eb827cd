using System;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Entities.Sale;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal static class CheckFormation
    {
        internal static void TakeVATOffExcludingAmount(decimal fullAmount, decimal sum, SaleSchemeItem[] saleSchemeItems)
        {
            var saleSchemeItemsToIntercept = saleSchemeItems.Where(x => x.VATRate != null).ToList();
            foreach (var saleSchemeItem in saleSchemeItemsToIntercept)
            {
                saleSchemeItem.VATPrice = Math.Round(fullAmount - fullAmount / ((decimal)saleSchemeItem.VATRate.Value / 100 + 1), 4, MidpointRounding.AwayFromZero);
                saleSchemeItem.ItemFullCost = fullAmount;
                fullAmount -= saleSchemeItem.VATPrice;
            }
            foreach (var saleSchemeItem in saleSchemeItemsToIntercept)
            {
                saleSchemeItem.ItemFullCost -= saleSchemeItemsToIntercept.SkipWhile(x => x != saleSchemeItem).Skip(1).Sum(x => x.VATPrice);
                saleSchemeItem.ItemInformationToVat = Math.Sign(sum) * saleSchemeItem.VATPrice;
            }
        }
    }
}
