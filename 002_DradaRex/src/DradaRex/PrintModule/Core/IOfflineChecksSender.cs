using System;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Отправка автономной очереди кассы в облако</summary>
    internal interface IOfflineChecksSender
    {
        void AutomaticSender(TimeSpan dueTime, TimeSpan period);

        void RunOnce(TimeSpan dueTime);

        string SendSingleBatch();
    }
}
