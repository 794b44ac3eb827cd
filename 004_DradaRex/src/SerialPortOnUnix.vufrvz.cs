/*
 * Exposes the class's own port members under IEmulatorSerialPort by explicit implementation, so
 * they are reachable only through that interface. Subscribing to utjiio subscribes to
 * DataReceived, and each open, close, release, read and write call forwards to Open, Close,
 * Dispose, ReadByte, Write and ReadBuffer.
 */
using System;

/// <summary>
/// Порт под именами канального уровня эмулятора ФР (IEmulatorSerialPort).
/// </summary>
public partial class SerialPortOnUnix : IEmulatorSerialPort
{
	event Action IEmulatorSerialPort.utjiio { add { DataReceived += value; } remove { DataReceived -= value; } }

	bool IEmulatorSerialPort.nihcxg { get { return IsStaticallyRefusable; } }

	bool IEmulatorSerialPort.nihcxh { get { return IsOpen; } }

	void IEmulatorSerialPort.OpenEmulatorPort() { Open(); }

	void IEmulatorSerialPort.CloseEmulatorPort() { Close(); }

	void IEmulatorSerialPort.ReleaseEmulatorPort() { Dispose(); }

	byte IEmulatorSerialPort.ReadEmulatorPortByte(int timeOut) { return ReadByte(timeOut); }

	void IEmulatorSerialPort.WriteEmulatorPortBytes(byte[] buffer) { Write(buffer); }

	byte[] IEmulatorSerialPort.ReadEmulatorPortBuffer() { return ReadBuffer(); }
}
