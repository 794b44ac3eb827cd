/// <summary>Извещения пользователя о работе касс (двойня — IEventNotifier).</summary>
internal interface ICashboxNotifier
{
    /// <summary>Извещение.</summary>
    void mjdnpg(string source, string message);

    /// <summary>Извещение об ошибке.</summary>
    void mjdnph(string source, string message);
}
