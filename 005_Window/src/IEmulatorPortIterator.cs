/// <summary>Поиск COM-портов для эмулятора (двойня — DradaRex.PrintModule.Window.UI.IComIterator).</summary>
internal interface IEmulatorPortIterator
{
    /// <summary>Порты эмулятора.</summary>
    string[] GetEmulatorPorts();

    /// <summary>Порты для исходящих данных.</summary>
    string[] GetOutgoingDataPorts();

    /// <summary>Создать пару связанных портов.</summary>
    void CreateLinkedPortPair();

    /// <summary>Переустановить драйверы портов.</summary>
    void ReinstallPortDrivers();

    /// <summary>Порт исходящих данных определяется портом эмулятора.</summary>
    bool spwqfy { get; }

    /// <summary>Можно создавать пары портов.</summary>
    bool spwqfz { get; }
}
