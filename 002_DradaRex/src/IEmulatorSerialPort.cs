using System;

/// <summary>
/// Последовательный порт эмулятора ФР под именами, которыми его зовёт канальный уровень (Bdf);
/// читаемая двойня — IDeviceRS232, её реализации (WindtransSerialPort, SerialPortOnUnix) реализуют и этот тип.
/// </summary>
internal interface IEmulatorSerialPort : IDisposable
{
    /// <summary>Пришли данные</summary>
    event Action utjiio;

    /// <summary>Порт сообщает о пришедших данных событием</summary>
    bool nihcxg { get; }

    /// <summary>Порт открыт</summary>
    bool nihcxh { get; }

    /// <summary>Открыть</summary>
    void ytpxsl();

    /// <summary>Закрыть</summary>
    void ytpxsk();

    /// <summary>Освободить</summary>
    void ytpxsm();

    /// <summary>Прочитать байт с таймаутом</summary>
    byte ytpxsi(int timeOut);

    /// <summary>Записать байты</summary>
    void ytpxsj(byte[] buffer);

    /// <summary>Прочитать всё, что пришло</summary>
    byte[] ytpxsn();
}
