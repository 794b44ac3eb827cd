using System;

/// <summary>
/// Последовательный порт (RS-232), через который модуль печати обменивается байтами с устройством.
/// </summary>
public interface IDeviceRS232 : IDisposable
{
	/// <summary>Пришли данные (только у порта, умеющего о них сообщать, см. <see cref="IsStaticallyRefusable"/>)</summary>
	event Action DataReceived;

	/// <summary>Порт сообщает о пришедших данных событием <see cref="DataReceived"/></summary>
	bool IsStaticallyRefusable { get; }

	bool IsOpen { get; }

	byte ReadByte(int timeOut);

	void Write(params byte[] buffer);

	void Write(int timeOut, params byte[] buffer);

	void Open();

	void Close();

	byte[] ReadBuffer();
}
