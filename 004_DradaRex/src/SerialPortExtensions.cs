/*
 * Extension methods that read and write raw bytes on a SerialPort, setting ReadTimeout or
 * WriteTimeout only when it differs from the requested value. The new timeout then stays on the
 * port for later calls. WriteCode writes exactly like the untimed Write.
 */
using System.IO.Ports;

/// <summary>
/// Чтение и запись байтов последовательного порта с таймаутом.
/// </summary>
static class SerialPortExtensions
{
	public static byte ReadChar(this SerialPort port, int timeOut)
	{
		if (port.ReadTimeout != timeOut) port.ReadTimeout = timeOut;
		return (byte)port.ReadByte();
	}

	public static void Write(this SerialPort port, params byte[] buffer)
	{
		port.Write(buffer, 0, buffer.Length);
	}

	public static void Write(this SerialPort port, int timeOut, params byte[] buffer)
	{
		if (port.WriteTimeout != timeOut) port.WriteTimeout = timeOut;
		port.Write(buffer, 0, buffer.Length);
	}

	/// <summary>Пишет команду устройства.</summary>
	public static void WriteCode(this SerialPort port, params byte[] code)
	{
		port.Write(code, 0, code.Length);
	}
}
