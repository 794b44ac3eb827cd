using System;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Касса для отправителя автономной очереди: номер и режим (очередь шлётся, пока режим автономный)</summary>
    internal class ApplicationContext
    {
        public string CashboxUniqueNumber { get; set; }

        public WorkModeEnum WorkModeEnum { get; private set; }

        public virtual void SetWorkMode(WorkModeEnum mode)
        {
            WorkModeEnum = mode;
        }
    }

    /// <summary>Сессия, от имени которой отправляется автономная очередь</summary>
    internal class OfflineApplicationContext
    {
        public virtual string Token { get; set; }
    }

    /// <summary>Время последней команды кассы</summary>
    internal class LastCommandInfo
    {
        public DateTimeOffset LastCommandDateTime { get; set; }
    }
}
