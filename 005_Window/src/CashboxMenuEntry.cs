/// <summary>Касса из настроек, как её показывает меню: номер, порт и состояние.</summary>
internal sealed class CashboxMenuEntry
{
    public CashboxMenuEntry(string name, string portName, bool running)
    {
        uxovoj = name;
        uxovok = portName;
        uxovol = running;
    }

    /// <summary>Уникальный номер кассы.</summary>
    public string uxovoj { get; }

    /// <summary>COM-порт эмулятора.</summary>
    public string uxovok { get; }

    /// <summary>Касса запущена.</summary>
    public bool uxovol { get; }
}
