using System;
using DradaRex.PrintModule.Devices.Drivers;

namespace DradaRex.PrintModule.Devices
{
	/// <summary>
	/// Устройство на последовательном порту как канал команд ESC/POS (<see cref="MobilePrinterProtocol"/>): запись и чтение байтов ответа.
	/// </summary>
	partial class SerialDevice : IDeviceConnection
	{
		/// <summary>Порт открывается при первой записи и не переоткрывается</summary>
		public event EventHandler Reconnected { add { } remove { } }

		public bool IsOpen
		{
			get { return PortCache.IsComputed && Port.IsOpen; }
		}

		public void Write(byte[] data)
		{
			Send(data);
		}

		/// <summary>Байты ответа; TimeoutException, если их нет за CommandTimeout мс</summary>
		public byte[] Read(int count)
		{
			Port.ReadTimeout = Configuration.CommandTimeout;
			var result = new byte[count];
			for (int i = 0; i < count; i++)
				result[i] = ReadResponseByte();
			return result;
		}

		/// <summary>Ждёт, пока порт отправит записанное</summary>
		public void Flush()
		{
			Port.BaseStream.Flush();
		}
	}
}
