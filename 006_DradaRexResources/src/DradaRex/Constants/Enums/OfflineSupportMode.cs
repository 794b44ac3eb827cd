namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Поддержка автономного режима кассой
    /// </summary>
    public enum OfflineSupportMode
    {
        NotSet = 0,
        Automatic,
        Ping,
        NoOffline,
        ModeNotSupported,
        Unsupport
    }
}
