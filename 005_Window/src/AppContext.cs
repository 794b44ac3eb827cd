/// <summary>Режим запуска окна, заданный первым аргументом командной строки.</summary>
internal enum AppContextEnum
{
    Normal = 0,
    Server
}

/// <summary>Контекст запуска приложения, прочитанный из аргументов командной строки.</summary>
internal struct AppContext : IStartupContext
{
    public AppContextEnum AppName { get; set; }

    /// <summary>Аргумент "_exit".</summary>
    public bool Exit { get; set; }

    /// <summary>Аргумент "_forced": запуск после принудительного обновления.</summary>
    public bool Forced { get; set; }
}
