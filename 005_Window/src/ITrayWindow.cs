using DradaRex.PrintModule.Core.Configuration;

/// <summary>Окно программы в трее: инициализация, запуск, извещения и перестройка меню.</summary>
internal interface ITrayWindow
{
    void imaneh(IStartupContext dependency, CashboxApplicationContext cashboxService);

    /// <summary>Настройки приложения изменились: перестроить меню.</summary>
    void imanei(ApplicationSettings settings);

    void imanej();

    /// <summary>Показать извещение.</summary>
    void imanek(string title, string text);

    /// <summary>Состояние кассы изменилось: перестроить меню.</summary>
    void imanel(string name);
}
