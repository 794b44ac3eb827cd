/*
 * A plain print command, not an operation, that holds a money placement type.
 */
using DradaRex.Constants.Enums;

internal class MoneyPlacementCommand : PrintCommand
{
    public MoneyPlacementTypeEnum MoneyPlacementType { get; set; }
}
