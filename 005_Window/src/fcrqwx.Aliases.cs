/// <summary>Имена вкладки кассы, под которыми её зовёт окно настроек (CashboxSettingsControl).</summary>
internal partial class fcrqwx
{
    public string CashboxName => Url;

    public event StatusEventHandler CredentialsCheckRequested
    {
        add { RestartNeeded += value; }
        remove { RestartNeeded -= value; }
    }

    public event DataEventHandler DisplayNameChanged
    {
        add { AutoUpdateSource += value; }
        remove { AutoUpdateSource -= value; }
    }

    public void SetValues(string name, DradaRex.PrintModule.Core.Configuration.CashboxSettings cashboxSettings)
    {
        LoadSettings(name, cashboxSettings);
    }
}
