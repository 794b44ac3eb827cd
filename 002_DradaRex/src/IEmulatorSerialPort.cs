using System;

/// <summary>
/// Последовательный порт эмулятора ФР под именами, которыми его зовёт канальный уровень (Bdf);
/// двойня — IDeviceRS232, её реализации (WindtransSerialPort, SerialPortOnUnix) реализуют и этот тип.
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
    void OpenEmulatorPort();

    /// <summary>Закрыть</summary>
    void CloseEmulatorPort();

    /// <summary>Освободить</summary>
    void ReleaseEmulatorPort();

    /// <summary>Прочитать байт с таймаутом</summary>
    byte ReadEmulatorPortByte(int timeOut);

    /// <summary>Записать байты</summary>
    void WriteEmulatorPortBytes(byte[] buffer);

    /// <summary>Прочитать всё, что пришло</summary>
    byte[] ReadEmulatorPortBuffer();
}
