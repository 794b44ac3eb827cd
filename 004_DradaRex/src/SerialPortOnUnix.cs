using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

public partial class SerialPortOnUnix : IDeviceRS232
{
	private readonly string _path;
	private UnixStream _descriptor;
	private readonly ConcurrentQueue<byte> _queue;
	private Thread _readThread;

    public bool IsStaticallyRefusable { get { return false; } }

	public event Action DataReceived;

	public bool IsOpen { get; private set; }
	public SerialPortOnUnix(string port)
	{
		_path = port;
		_queue = new ConcurrentQueue<byte>();
	}

	private void OpenDescriptor()
	{
		var descriptor = Syscall.open(_path, OpenFlags.O_RDWR);
		_descriptor = new UnixStream(descriptor, true);
		IsOpen = true;
		_readThread = new Thread(DataReceivedHandler);
		_readThread.Start(_descriptor);
	}

	public byte ReadByte(int timeOut)
	{
		return (byte)ExecuteWithTimeout(
			TimeSpan.FromMilliseconds(timeOut), () => ReadByte(), i => i != -1);
	}

	public void Write(params byte[] buffer)
	{
		_descriptor.Write(buffer, 0, buffer.Length);
	}

	public void Write(int timeOut, params byte[] buffer)
	{
		Write(buffer);
	}

	public void Close()
	{
		if (IsOpen)
		{
			IsOpen = false;
			if (!_readThread.Join(TimeSpan.FromSeconds(1))) _readThread.Abort();
			_descriptor.Close();
			_descriptor.Dispose();
			_descriptor = null;
		}
	}

	public void Dispose()
	{
		Close();
	}

	public void Open()
	{
		if (IsOpen) throw new InvalidOperationException("Порт уже открыт!");
		OpenDescriptor();
	}

	public byte[] ReadBuffer()
	{
		Thread.Sleep(100);
		var buffer = new List<byte>();
		byte data;
		while (_queue.IsEmpty == false)
			if (_queue.TryDequeue(out data))
				buffer.Add(data);
		return buffer.ToArray();
	}

	private T ExecuteWithTimeout<T>(TimeSpan timeout, Func<T> action, Func<T, bool> isDone)
	{
		var remaining = timeout;
		var step = TimeSpan.FromMilliseconds(10);
		do
		{
			var result = action();
			if (isDone(result)) return result;
			Thread.Sleep(step);
			remaining -= step;
		}
		while (remaining > TimeSpan.Zero && IsOpen);
		throw new TimeoutException();
	}

	private void DataReceivedHandler(object info)
	{
		var stream = (UnixStream)info;
		while (IsOpen)
		{
			try
			{
				int data;
				while ((data = stream.ReadByte()) != -1)
					_queue.Enqueue((byte)data);
				Thread.Sleep(50);
			}
			catch (ObjectDisposedException oex)
			{ SimpleLogNet.Error(oex.ToString()); }
		}
	}

	private int ReadByte()
	{
		byte data;
		if (_queue.TryDequeue(out data)) return data;
		return -1;
	}
}
