using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

internal class KeyedLocker {

	static readonly ConcurrentDictionary<string, SemaphoreSlim> Semaphores = new ConcurrentDictionary<string, SemaphoreSlim>();

    #region Вспомогательные классы

    internal class SemaphoreReleaser : IDisposable {
		private readonly SemaphoreSlim _semaphore;

		public SemaphoreReleaser(SemaphoreSlim semaphore) {
			_semaphore = semaphore;
		}

		public void Dispose() {
			_semaphore.Release();
		}
	}
	#endregion
    #region Методы
    public static async Task<IDisposable> LockAsync(string x) {
        return await LockKeyAsync(x);
    }
    public static async Task<IDisposable> LockKeyAsync(string x){
        var semaphore = Semaphores.GetOrAdd(x, new SemaphoreSlim(1));
		await semaphore.WaitAsync();

		return new SemaphoreReleaser(semaphore);
	}
	public static async Task<IDisposable> LockWithSuffixAsync(string x) {
		return await LockKeyAsync(x + "_cashbox");
	}
	#endregion
}
