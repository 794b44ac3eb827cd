using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DradaRex.PrintModule.Devices {
	/// <summary>
	/// Отправляет запросы с подтверждением.
	/// </summary>
	class WincorChannel : IDisposable {
		const int MaxRetries = 10;
		const int MaxAttempts = 100;
		const int MaxFrameLength = 2048;

		const byte STX = 2;
		const byte ETX = 3;
		const byte EOT = 4;
		const byte ENQ = 5;
		const byte ACK = 6;
		const byte DLE = 16;
		const byte NAK = 21;

		readonly SerialPortConfiguration configuration;
		readonly System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
		readonly List<byte> received;
		readonly TimeSpan enquiryTimeout = TimeSpan.FromMilliseconds(500);
		readonly TimeSpan startTimeout = TimeSpan.FromMilliseconds(2000);
		readonly TimeSpan frameAckTimeout = TimeSpan.FromMilliseconds(500);
		readonly TimeSpan afterAckTimeout = TimeSpan.FromMilliseconds(500);
		readonly TimeSpan dataTimeout = TimeSpan.FromMilliseconds(500);
		readonly TimeSpan collisionDelay = TimeSpan.FromMilliseconds(500);
		readonly TimeSpan writeTimeout = TimeSpan.FromSeconds(10);
		readonly LazyValue<IPort> portHolder;
		int receivedCount;
		bool escaped;
		int retries;
		int attempts;
		readonly Timer flushTimer;
		System.Text.StringBuilder readLog = new System.Text.StringBuilder(100);
		object readLogLock = new object();

		public WincorChannel(SerialPortConfiguration config) {
			configuration = config;
			portHolder = new LazyValue<IPort>(CreatePortWrapper);
			received = new List<byte>(MaxFrameLength);
			flushTimer = new Timer(CheckData);
		}

		IPort Port { get { return portHolder.Value; } }

		TimeSpan GetResponseTimeout(byte command) {
			return TimeSpan.FromSeconds(10);
		}

		/// <summary>
		/// Освобождает порт.
		/// </summary>
		public void Dispose() {
			try {
				Port.Close();
			} catch (Exception ex) {
				Logger.Error(ex);
				Logger.Error(StringTable.Get(@"", 60154), ex.Message);
			}
			flushTimer.Dispose();
			ShowLog();
		}

		/// <summary>
		/// Создаёт и открывает порт.
		/// </summary>
		protected virtual IPort CreatePortWrapper() {
			var port = new PortWrapper(new SerialPortDevice(configuration.PortName, (int)configuration.BaudRate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One, configuration.DtrEnable));
			port.Open();
			RestartFlushTimer();
			return port;
		}

		static byte[] CreateFrame(byte[] data) {
			var buffer = new LinkedList<byte>();
			foreach (var value in data) {
				if (value == ETX || value == DLE) {
					buffer.AddLast(DLE);
				}
				buffer.AddLast(value);
			}
			buffer.AddLast(ETX);
			var checksum = buffer.Aggregate((byte)0, (a, b) => (byte)(a ^ b));
			buffer.AddFirst(STX);
			buffer.AddLast(checksum);
			return buffer.ToArray();
		}

		static IEnumerable<byte> ReadData(IEnumerable<byte> source) {
			for (var node = new LinkedList<byte>(source).First; node != null; node = node.Next) {
				if (node.Value == DLE) {
					if (node.Next == null) {
						yield return node.Value;
						continue;
					}
					yield return node.Next.Value;
					node = node.Next;
					continue;
				}
				yield return node.Value;
			}
		}

		/// <summary>
		/// Отправляет <paramref name="data"/> и проверяет подтверждение.
		/// </summary>
		public byte[] Send(byte[] data) {
			stopwatch.Start();
			byte[] response = null;
			lock (stopwatch)
				response = Exchange(data);
			if (response == null)
				Logger.Debug(StringTable.Get(@"", 62741));
			stopwatch.Reset();
			return ((response.IsEmpty()) ? null : ReadData(response).ToArray());
		}

		byte[] Exchange(byte[] data) {
			var frame = CreateFrame(data);
			received.Clear();
			retries = 0;
			while (true) {
				attempts = 0;
				retries++;
				byte? answer;
				while (true) {
					attempts++;
					if (attempts > 5) {
						SendInternal(EOT);
						return null;
					}
					SendInternal(ENQ);
					answer = ReadByteInternal(enquiryTimeout);
					if (!answer.HasValue)
						continue;
					if (answer != NAK)
						break;
					Thread.Sleep(enquiryTimeout);
				}
				if (answer == ENQ) {
					Thread.Sleep(collisionDelay);
				} else if (answer == ACK) {
					attempts = 0;
					do {
						attempts++;
						if (attempts > MaxRetries) {
							SendInternal(EOT);
							return null;
						}
						SendInternal(frame);
						answer = ReadByteInternal(frameAckTimeout);
					} while (answer != ACK);
					SendInternal(EOT);
					attempts = 0;
					break;
				}
				if (retries > MaxAttempts) {
					SendInternal(EOT);
					return null;
				}
			}

			byte? request;
			do {
				attempts++;
				if (attempts > MaxAttempts)
					return null;
				request = ReadByteInternal(GetResponseTimeout(frame[3]));
				if (!request.HasValue)
					return null;
			} while (request != ENQ);
			retries = 0;
			SendInternal(ACK);

			while (true) {
				attempts = 0;
				var enquiry = false;
				while (true) {
					attempts++;
					if (attempts > MaxAttempts)
						break;
					var value = ReadByteInternal(startTimeout);
					if (!value.HasValue)
						return null;
					if (value == STX)
						break;
					if (value == ENQ) {
						enquiry = true;
						break;
					}
				}
				if (enquiry) {
					retries++;
					if (retries > MaxRetries)
						return null;
					SendInternal(ACK);
					continue;
				}
				bool repeated;
				do {
					var response = ReadFrame(out repeated);
					if (response != null)
						return response;
					retries++;
					if (retries > MaxRetries)
						return null;
				} while (repeated);
			}
		}

		byte[] ReadFrame(out bool repeated) {
			repeated = false;
			received.Clear();
			receivedCount = 0;
			escaped = false;
			while (receivedCount <= MaxFrameLength) {
				var value = ReadByteInternal(dataTimeout);
				if (!value.HasValue)
					return null;
				if (escaped) {
					escaped = false;
				} else if (value == DLE) {
					escaped = true;
				} else if (value == ETX) {
					var checksum = ReadByteInternal(dataTimeout);
					if (!checksum.HasValue)
						return null;
					if ((received.Aggregate((byte)0, (a, b) => (byte)(a ^ b)) ^ ETX) == checksum) {
						SendInternal(ACK);
						var next = ReadByteInternal(afterAckTimeout);
						if (!next.HasValue)
							return received.ToArray();
						if (next == STX) {
							repeated = true;
							return null;
						}
						if (next != EOT) {
							if (ReadByteInternal(dataTimeout).HasValue)
								return null;
						}
						return received.ToArray();
					}
					SendInternal(NAK);
					return null;
				}
				received.Add(value.Value);
				receivedCount++;
			}
			return null;
		}

		void SendInternal(params byte[] data) {
			var elapsed = stopwatch.Elapsed.TotalMilliseconds;
			Port.Write((int)writeTimeout.TotalMilliseconds, data);
			TraceWrite(elapsed, data);
		}

		byte? ReadByteInternal(TimeSpan timeout) {
			try {
				var value = Port.ReadByte((int)timeout.TotalMilliseconds);
				TraceRead(value);
				if (value == -1)
					return null;
				return (byte)value;
			} catch (TimeoutException) {
				TraceRead(null);
				return null;
			}
		}

		void TraceWrite(double elapsedMilliseconds, params byte[] data) {
			ShowLog();
			Logger.Debug(StringTable.Get(@"", 61555), data.Select(value => value.ToString(StringTable.Get(@"", 57354))).JoinStrings(StringTable.Get(@"", 59337)));
		}

		void ShowLog() {
			lock (readLogLock) {
				if (readLog.Length == 0)
					return;
				Logger.Debug(StringTable.Get(@"", 60180), readLog.ToString());
				readLog.Clear();
			}
		}

		void TraceRead(int? value) {
			RestartFlushTimer();
			if (!value.HasValue) {
				ShowLog();
				Logger.Debug(StringTable.Get(@"", 63236));
				return;
			}
			lock (readLogLock)
				readLog.AppendFormat(StringTable.Get(@"", 58233), value.Value);
		}

		void RestartFlushTimer() {
			flushTimer.Change(TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(50));
		}

		void CheckData(object state) {
			ShowLog();
		}
	}
}
