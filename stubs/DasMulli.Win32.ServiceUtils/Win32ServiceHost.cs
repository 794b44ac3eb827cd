// Заменяет DasMulli.Win32.ServiceUtils (IWin32Service, ServiceStoppedCallback, Win32ServiceHost):
// только члены, которые вызывает локальный сервер. Это не менеджер служб Windows: хост запускает
// службу (Start), ждёт сигнала завершения процесса (SIGTERM/Ctrl+C) или её собственной остановки
// и вызывает Stop.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace DasMulli.Win32.ServiceUtils
{
    public delegate void ServiceStoppedCallback();

    public interface IWin32Service
    {
        string ServiceName { get; }

        void Start(string[] startupArguments, ServiceStoppedCallback serviceStoppedCallback);

        void Stop();
    }

    public sealed class Win32ServiceHost
    {
        private readonly IWin32Service _service;

        public Win32ServiceHost(IWin32Service service)
        {
            _service = service ?? throw new ArgumentNullException(nameof(service));
        }

        /// <summary>Запускает службу и блокирует поток до её остановки; возвращает код выхода.</summary>
        public int Run()
        {
            using var stopped = new ManualResetEventSlim();
            var stoppedBySelf = false;
            void OnSignal(PosixSignalContext context)
            {
                context.Cancel = true;
                stopped.Set();
            }
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, OnSignal);
            using var interrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, OnSignal);
            _service.Start(Environment.GetCommandLineArgs(), () => { stoppedBySelf = true; stopped.Set(); });
            stopped.Wait();
            if (!stoppedBySelf)
                _service.Stop();
            return 0;
        }
    }
}
