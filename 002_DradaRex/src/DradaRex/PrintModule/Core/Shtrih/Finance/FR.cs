using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Finance
{
    /// <summary>
    /// Флаги ФР, которые отдаёт расширенный запрос состояния.
    /// </summary>
    internal class FR
    {
        public FrFlag Flags { get; private set; }

        public static implicit operator FR(DeviceMetrics metrics)
        {
            return new FR { Flags = metrics.Flags };
        }
    }
}
