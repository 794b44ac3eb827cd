using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Messages;
using DradaRex.PrintModule.Core.Shtrih.Models;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    /// <summary>
    /// Перехватчик, разбирающий сообщения печати (<see cref="InterceptPrintInfo"/>): команда ФР приходит к нему сообщением,
    /// и собранные им задания (<see cref="InterceptReceipt.ReportHandler"/>) становятся чеком ФР. Команду выполняет ФР.
    /// </summary>
    internal abstract class InterceptorBase : Interceptor
    {
        protected InterceptorBase(InterceptPrintInfo printInfo)
        {
            CurrentPrintInfo = printInfo;
        }

        public InterceptPrintInfo CurrentPrintInfo { get; private set; }

        public abstract void ExecuteAction(ShtrihPrintMessage message);

        public override void Intercept(ShtrihCommand command)
        {
            var message = CurrentPrintInfo.Receive(command);
            if (message != null)
                ExecuteAction(message);
        }

        /// <summary>Велит печатать сообщение как есть: ФР и так выполняет каждую команду, это отмечается в журнале</summary>
        protected void ContinuePrint(ResultCode result)
        {
            AppLog.WriteDebug("Перехватчик {0}: печать как есть ({1:X2})", GetType().Name, result.Code);
        }
    }
}
