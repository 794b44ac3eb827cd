namespace DradaRex.Utils
{
    /// <summary>
    /// Общие данные адресов облака
    /// </summary>
    public static class MasterData
    {
        /// <summary>
        /// Префикс путей API относительно адреса облака (config:Host)
        /// </summary>
        public const string RootUrl = "";
    }
}
