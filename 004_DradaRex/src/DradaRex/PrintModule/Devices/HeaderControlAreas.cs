namespace DradaRex.PrintModule.Devices
{
    // Блоки заголовка ответа принтера (HeaderInfo), которые в первом коммите есть только по имени: их поля нигде не читаются.

    /// <summary>Блок 2 заголовка ответа</summary>
    class HeaderControlArea_01
    {
    }

    /// <summary>Блок 4 заголовка ответа</summary>
    class HeaderControlArea_03
    {
    }

    /// <summary>Блок 5 заголовка ответа</summary>
    class HeaderControlArea_04
    {
    }

    /// <summary>Состояние датчика бумаги в блоке 3</summary>
    enum SensorStatus
    {
    }
}
