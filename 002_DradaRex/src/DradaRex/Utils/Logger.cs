namespace DradaRex.Utils
{
    /// <summary>
    /// Журнал команд ФР; пишет в журнал программы.
    /// </summary>
    internal static class Logger
    {
        public static void Debug(string message)
        {
            nmdmip.nwbhfa("{0}", message);
        }

        public static void Warn(string message)
        {
            nmdmip.nwbhez("{0}", message);
        }

        public static void Error(string message, object[] details)
        {
            nmdmip.nwbhey("{0}: {1}", message, string.Join("; ", details));
        }
    }
}
