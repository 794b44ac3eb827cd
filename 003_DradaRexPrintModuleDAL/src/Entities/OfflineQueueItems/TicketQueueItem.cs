using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base;

using TableAttribute = DradaRex.PrintModule.DAL.Entities.Base.TableAttribute;

namespace DradaRex.PrintModule.DAL.Entities.OfflineQueueItems
{
	[Table("TicketQueueItem")]
	internal class TicketQueueItem : OfflineQueueItemBase
	{
		public virtual string OfflineNumber { get; set; }
	}
}
