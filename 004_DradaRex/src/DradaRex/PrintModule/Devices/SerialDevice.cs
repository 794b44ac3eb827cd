using System;
using System.Collections;
using System.IO.Ports;
using System.Linq;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Devices
{
	/// <summary>
	/// Общий класс для устройств на последовательном порту.
	/// </summary>
	partial class SerialDevice : IDisposable
	{
		protected const byte Eot = 0x04;
		protected const byte Dle = 0x10;

		private SerialPortConfiguration configuration;

		private CachedValue<SerialPort> portCache;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="configuration">Конфигурация последовательного порта.</param>
		public SerialDevice(SerialPortConfiguration configuration)
		{
			Configuration = configuration;
			PortCache = new CachedValue<SerialPort>(OpenPort);
		}

		#region Implementation of IDisposable

		/// <summary>
		/// Конфигурация последовательного порта.
		/// </summary>
		protected SerialPortConfiguration Configuration { get { return configuration; } set { configuration = value; } }

		protected CachedValue<SerialPort> PortCache { get { return portCache; } set { portCache = value; } }

		/// <summary>
		/// Последовательный порт.
		/// </summary>
		protected SerialPort Port
		{
			get { return PortCache.Value; }
		}

		public virtual void Dispose()
		{
			PortCache.Dispose();
		}

		#endregion

		protected virtual SerialPort OpenPort()
		{
			SerialPort port = new SerialPort(Configuration.PortName, (int)Configuration.BaudRate, Parity.None, 8, StopBits.One) { DtrEnable = Configuration.DtrEnable, ReadTimeout = Configuration.CommandTimeout };
			port.Open();
			
			return port;
		}

		/// <summary>
		/// Функция отправляет команду на последовательный порт.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		public virtual void Send(params byte[] buffer)
		{
			Port.Write(buffer, 0, buffer.Length);
			Log.Debug("Serial port write: {0}", string.Join(" ", buffer.Select(b => b.ToString("X2"))));
			System.Threading.Thread.Sleep(Configuration.Timeout / 100);

		}


		/// <summary>
		/// Функция отправляет команду на последовательный порт и возвращает результат.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <returns>Результат.</returns>
		public virtual BitArray Query(params byte[] buffer)
		{
			Send(buffer);
			Port.ReadTimeout = Configuration.CommandTimeout;

			try
			{
				return BitHelper.ToBitArray(ReadResponseByte());
			}
			catch (System.IO.EndOfStreamException)
			{
				return null;
			}
			catch (System.TimeoutException)
			{
				return null;
			}
		}

		protected byte ReadResponseByte()
		{
			int value = Port.ReadByte();
			Log.Debug("Serial port read: {0}", value.ToString("X2"));
			if (value == -1)
				throw new System.IO.EndOfStreamException();
			return (byte)value;
		}
	}
}
