using System.Text.RegularExpressions;

/// <summary>
/// Набор скомпилированных регулярных выражений.
/// </summary>
public static class RegexPatterns
{
    public static readonly Regex CreditRequestJsonPhoneRegex = new Regex(dyfmpc.keptlt("", 61086), RegexOptions.Compiled);

    public static readonly Regex RFC3966ValidPhoneRegex = new Regex(dyfmpc.keptlt("", 61145), RegexOptions.Compiled);

    public static readonly Regex BankMethodsRegex = new Regex(dyfmpc.keptlt("", 63033), RegexOptions.Compiled);

    public static readonly Regex JsonTokenKeyPatchRegex = new Regex(dyfmpc.keptlt("", 60291), RegexOptions.Compiled);

    public static readonly Regex JsonTokenKeyFixRegex = new Regex(dyfmpc.keptlt("", 60456), RegexOptions.Compiled);

    public static readonly Regex CreditRequestHasAgentBehaviourRegex = new Regex(dyfmpc.keptlt("", 58792), RegexOptions.Compiled);
}
