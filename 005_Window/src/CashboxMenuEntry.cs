/// <summary>Касса из настроек, как её показывает меню: номер, порт и состояние.</summary>
internal sealed class CashboxMenuEntry
{
    public CashboxMenuEntry(string name, string portName, bool running)
    {
        CashboxNumber = name;
        EmulatorPortName = portName;
        IsCashboxRunning = running;
    }

    /// <summary>Уникальный номер кассы.</summary>
    public string CashboxNumber { get; }

    /// <summary>COM-порт эмулятора.</summary>
    public string EmulatorPortName { get; }

    /// <summary>Касса запущена.</summary>
    public bool IsCashboxRunning { get; }
}
