using System.Linq;

/// <summary>Названия операций и позиций чека для облака; коды акций скидок (расчёт чека CheckCalculatorBase)</summary>
internal static partial class nmdmjt
{
    /// <summary>Код акции скидки по дисконтной карте</summary>
    public const string PROMO_DICOUNT_CARD = nameof(PROMO_DICOUNT_CARD);

    /// <summary>Код акции скидки по купону</summary>
    public const string PROMO_DICOUNT_COUPON = nameof(PROMO_DICOUNT_COUPON);

    /// <summary>Название без управляющих знаков и пробелов по краям</summary>
    public static string ValidateName(string name)
    {
        return name == null ? null : new string(name.Where(c => !char.IsControl(c)).ToArray()).Trim();
    }

    /// <summary>Название не длиннее length знаков: лишнее отрезается с конца (с записью message в журнал)</summary>
    public static string TruncateSpecifiedLengthFromEnd(string name, int length, string message)
    {
        if (name == null || name.Length <= length)
            return name;
        AppLog.WriteWarning("{0}: {1}", message, name);
        return name.Substring(0, length);
    }
}
