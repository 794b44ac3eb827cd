/// <summary>Запрос проверки учётных данных кассы (читаемое имя — CredentialsCheckEventArgs).</summary>
internal class CashboxCredentialsEventArgs : System.EventArgs
{
    public CashboxCredentialsEventArgs(string login, string password, string cashboxUniqueNumber)
    {
        Login = login;
        Password = password;
        CashboxUniqueNumber = cashboxUniqueNumber;
    }

    public string Login { get; }

    public string Password { get; }

    public string CashboxUniqueNumber { get; }
}

/// <summary>Изменилось имя кассы, под которым её показывает вкладка.</summary>
internal class CashboxNameChangedEventArgs : System.EventArgs
{
    public CashboxNameChangedEventArgs(string displayName)
    {
        DisplayName = displayName;
    }

    public string DisplayName { get; }
}
