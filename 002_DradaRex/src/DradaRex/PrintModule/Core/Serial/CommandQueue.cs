using DradaRex.PrintModule.Core.Shtrih.Base;

namespace DradaRex.PrintModule.Core.Serial
{
    /// <summary>
    /// Устройство, которому COM-порт передаёт команды по очереди: ФР и его показатели состояния.
    /// </summary>
    internal abstract class CommandQueue : Shtrih.Fr.AsyncCommunicationQuery
    {
        protected CommandQueue()
        {
            DeviceMetrics = new DeviceMetrics();
        }

        /// <summary>Показатели состояния ФР</summary>
        public DeviceMetrics DeviceMetrics { get; private set; }
    }
}
