using DradaRex.PrintModule.Core.Serial;
using DradaRex.PrintModule.Core.Shtrih.Base;

namespace DradaRex.PrintModule.Core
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

        /// <summary>Параметры обмена по порту</summary>
        public ExchangeParameters InfoExchange { get; protected set; }
    }
}
