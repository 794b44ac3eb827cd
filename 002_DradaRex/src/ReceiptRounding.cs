using System;

/// <summary>Округление сумм расчёта чека</summary>
internal static class ReceiptRounding
{
    /// <summary>Округляет до decimals знаков, половину — от нуля</summary>
    public static decimal RoundToCalculate(decimal value, int decimals)
    {
        return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
    }
}
