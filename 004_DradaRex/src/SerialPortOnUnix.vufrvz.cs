using System;

/// <summary>
/// Порт под именами канального уровня эмулятора ФР (vufrvz).
/// </summary>
public partial class SerialPortOnUnix : vufrvz
{
	event Action vufrvz.utjiio { add { DataReceived += value; } remove { DataReceived -= value; } }

	bool vufrvz.nihcxg { get { return IsStaticallyRefusable; } }

	bool vufrvz.nihcxh { get { return IsOpen; } }

	void vufrvz.ytpxsl() { Open(); }

	void vufrvz.ytpxsk() { Close(); }

	void vufrvz.ytpxsm() { Dispose(); }

	byte vufrvz.ytpxsi(int timeOut) { return ReadByte(timeOut); }

	void vufrvz.ytpxsj(byte[] buffer) { Write(buffer); }

	byte[] vufrvz.ytpxsn() { return ReadBuffer(); }
}
