internal static partial class Program
{
    /// <summary>Имя записи автозапуска программы в реестре.</summary>
    internal const string RegName = "DradaRex.PrintModule";
}
