using TableAttribute = DradaRex.PrintModule.DAL.Entities.Base.TableAttribute;

using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base;

namespace DradaRex.PrintModule.DAL.Entities.OfflineQueueItems
{
	[Table("ZReportQueueItem")]
	internal class ZReportQueueItem : OfflineQueueItemBase
	{
	}
}
