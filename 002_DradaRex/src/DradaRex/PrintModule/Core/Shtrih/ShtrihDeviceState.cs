using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Состояние эмулируемого ФР с состоянием документа перед открытием чека, в которое возвращает аннулирование.
    /// </summary>
    internal class ShtrihDeviceState : DeviceState
    {
        /// <summary>Состояние документа перед открытием чека</summary>
        public DeviceState LastState { get; private set; }

        public override Transaction OpenReceipt(OperationTypeEnum operationType)
        {
            LastState = new DeviceState { MessageType = MessageType };
            return base.OpenReceipt(operationType);
        }
    }
}
