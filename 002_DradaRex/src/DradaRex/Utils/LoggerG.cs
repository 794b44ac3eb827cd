namespace DradaRex.Utils
{
    /// <summary>Журнал драйвера принтера OPOS; пишет в журнал программы</summary>
    internal static class LoggerG
    {
        public static void Trace(string message)
        {
            Logger.Debug(message);
        }
    }
}
