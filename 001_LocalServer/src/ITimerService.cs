/// <summary>
/// Фоновая задача по таймеру, которую запускает и останавливает WorkerHostService
/// </summary>
internal interface ITimerService
{
    bool IsRunning { get; }

    void Reset();

    void Stop();
}
