/*
 * Check item carrying a money placement type, sum and date, with no behavior.
 */
using System;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.CloudOperations;

internal class MoneyPlacementItem : CheckItemBase
{
  public MoneyPlacementTypeEnum PlacementType { get; set; }

  public decimal Sum { get; set; }

  public DateTime Date { get; set; }
}
