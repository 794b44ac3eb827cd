namespace DradaRex.Utils.Logging
{
    /// <summary>Журнал программы под именами, которыми его зовёт перенос секторов принтера</summary>
    internal static class LogManager
    {
        public static void LogWarning(string format, params object[] args)
        {
            DradaRex.Utils.Logger.Warn(format, args);
        }

        public static void LogError(string message)
        {
            DradaRex.Utils.Logger.Error("{0}", message);
        }
    }
}
