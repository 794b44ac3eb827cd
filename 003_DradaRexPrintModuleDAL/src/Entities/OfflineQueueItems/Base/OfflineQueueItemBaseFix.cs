using System;
using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base
{
	[Table("OfflineQueueItems")]
	internal class OfflineQueueItemBaseFix : AbstractEntity
	{
		public virtual string SerializedContent { get; set; }
		public virtual DateTime CreationDateTime { get; set; }
		public virtual string OfflineNumber { get; set; }
		public OfflineQueueItemBaseFix()
		{
			CreationDateTime = DateTime.Now;
		}
	}
}
