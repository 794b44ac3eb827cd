using System;
using DradaRex.PrintModule.DAL.Entities.Base;

namespace DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base
{
	internal abstract class OfflineQueueItemBase : AbstractEntity
	{
		public virtual string SerializedContent { get; set; }
		public virtual DateTime CreationDateTime { get; set; }
		public OfflineQueueItemBase()
		{
			CreationDateTime = DateTime.Now;
		}
	}
}
