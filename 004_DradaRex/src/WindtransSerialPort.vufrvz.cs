using System;

/// <summary>
/// Порт под именами канального уровня эмулятора ФР (IEmulatorSerialPort).
/// </summary>
public partial class WindtransSerialPort : IEmulatorSerialPort
{
	event Action IEmulatorSerialPort.utjiio { add { DataReceived += value; } remove { DataReceived -= value; } }

	bool IEmulatorSerialPort.nihcxg { get { return IsStaticallyRefusable; } }

	bool IEmulatorSerialPort.nihcxh { get { return IsOpen; } }

	void IEmulatorSerialPort.ytpxsl() { Open(); }

	void IEmulatorSerialPort.ytpxsk() { Close(); }

	void IEmulatorSerialPort.ytpxsm() { Dispose(); }

	byte IEmulatorSerialPort.ytpxsi(int timeOut) { return ReadByte(timeOut); }

	void IEmulatorSerialPort.ytpxsj(byte[] buffer) { Write(buffer); }

	byte[] IEmulatorSerialPort.ytpxsn() { return ReadBuffer(); }
}
