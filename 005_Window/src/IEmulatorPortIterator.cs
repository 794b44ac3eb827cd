/// <summary>Поиск COM-портов для эмулятора (читаемая двойня — DradaRex.PrintModule.Window.UI.IComIterator).</summary>
internal interface IEmulatorPortIterator
{
    /// <summary>Порты эмулятора.</summary>
    string[] sfdvaq();

    /// <summary>Порты для исходящих данных.</summary>
    string[] sfdvar();

    /// <summary>Создать пару связанных портов.</summary>
    void sfdvas();

    /// <summary>Переустановить драйверы портов.</summary>
    void sfdvat();

    /// <summary>Порт исходящих данных определяется портом эмулятора.</summary>
    bool spwqfy { get; }

    /// <summary>Можно создавать пары портов.</summary>
    bool spwqfz { get; }
}
