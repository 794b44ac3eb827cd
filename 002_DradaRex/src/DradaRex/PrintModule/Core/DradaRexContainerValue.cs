/*
 * Runs one cashbox's emulator port exchange on a background thread. Open builds a Bdf from the
 * driver's emulator port settings, starts it, and loops Step until Stop sets the volatile flag. If
 * the loop throws, the error is logged and raised through OnError. In either case the finally
 * block stops the Bdf and clears IsOpen. Dispose only calls Stop.
 */
using System;
using System.IO;
using System.Threading;
using DradaRex.Utils.Devices;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Обработчик ошибки кассы</summary>
    internal delegate void DradaRexErrorHandler(string fiscalNumber, DradaRexErrorEventArgs e);

    /// <summary>Ошибка кассы</summary>
    internal class DradaRexErrorEventArgs : EventArgs
    {
        public DradaRexErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// Запущенная касса: драйвер и поток, который ведёт обмен с POS-программой на COM-порту эмулятора (Bdf шаг за шагом).
    /// </summary>
    internal class DradaRexContainerValue : IDisposable
    {
        private Thread _thread;
        /// <summary>
        /// The flag is volatile so the worker loop sees the write made by Stop on another thread
        /// without a lock.
        /// </summary>
        private volatile bool _stopping;

        public DradaRexContainerValue(MasterDriver driver, string fiscalNumber)
        {
            Driver = driver;
            FiscalNumber = fiscalNumber;
        }

        /// <summary>Ошибка в потоке порта</summary>
        public event ErrorEventHandler OnError;

        public MasterDriver Driver { get; private set; }

        public string FiscalNumber { get; private set; }

        /// <summary>Порт открыт и обмен идёт</summary>
        public bool IsOpen { get; private set; }

        /// <summary>Открывает порт эмулятора и запускает обмен</summary>
        public void Open()
        {
            var bdf = new Bdf(new BdfArgs { ComPort = Driver.PortRequestHandler, PortName = Driver.EmulatorComPortName, BaudRate = Driver.EmulatorBaudRate, Timeout = Driver.EmulatorTimeout });
            // If Start throws, Open throws before IsOpen is set or the thread is created.
            bdf.Start();
            _stopping = false;
            IsOpen = true;
            // The thread is a background thread, so it does not keep the process alive. It is
            // named after the fiscal number.
            _thread = new Thread(() => Run(bdf)) { IsBackground = true, Name = FiscalNumber };
            _thread.Start();
        }

        private void Run(Bdf bdf)
        {
            try
            {
                while (!_stopping)
                    bdf.Step();
            }
            catch (Exception e)
            {
                AppLog.nwbhey(e);
                // Copying the handler to a local keeps a concurrent unsubscribe from emptying it
                // between the null check and the call.
                var handler = OnError;
                if (handler != null) handler(this, new ErrorEventArgs(e));
            }
            finally
            {
                bdf.Stop();
                IsOpen = false;
            }
        }

        /// <summary>Останавливает обмен и закрывает порт</summary>
        public void Stop()
        {
            _stopping = true;
            // Join waits for the finally block, so once Stop returns the Bdf has been stopped. The
            // current-thread check stops an OnError handler that calls Stop from deadlocking on
            // itself.
            if (_thread != null && _thread != Thread.CurrentThread)
                _thread.Join();
            IsOpen = false;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
