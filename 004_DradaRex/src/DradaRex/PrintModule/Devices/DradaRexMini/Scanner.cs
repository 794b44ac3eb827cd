/*
 * Declares an empty PosMessageQueue base and ScannerCode. ScannerCode queues incoming bytes in the
 * order they arrive and empties the queue on Dispose.
 */
using System;
using System.Collections.Generic;

namespace DradaRex.PrintModule.Devices.DradaRexMini
{
  /// <summary>Очередь сообщений устройства POS</summary>
  internal abstract class PosMessageQueue
  {
  }

  /// <summary>Код, принимаемый сканером побайтно</summary>
  internal class ScannerCode : IDisposable
  {
    private readonly Queue<byte> bytes = new Queue<byte>();

    public void EnqueueByte(byte key)
    {
      bytes.Enqueue(key);
    }

    public void Dispose()
    {
      bytes.Clear();
    }
  }
}
