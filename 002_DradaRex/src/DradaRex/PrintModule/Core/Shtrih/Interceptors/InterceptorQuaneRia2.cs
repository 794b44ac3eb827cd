using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Messages;
using DradaRex.PrintModule.Devices;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    [Interceptor(InterceptorType.Quaneria)]
    class InterceptorQuaneRia2 : InterceptorBase
    {
        private bool printAgents;
        private readonly string[] uppercasedAgentWords = new string[] { "АГЕНТ" };

        public InterceptorQuaneRia2(InterceptPrintInfo printInfo) : base(printInfo) { }

        public override void ExecuteAction(ShtrihPrintMessage message)
        {
            var agenSt = message as StartTextDocument;
            if (agenSt != null)
            {
                this.printAgents = this.uppercasedAgentWords.Any(x => agenSt.Text.ToUpper().Contains(x));
            }
            else if (message is DocumentStartMessage || message is CancelDocumentMessage || message is DocumentEndMessage)
            {
                this.printAgents = false;
            }

            if (!(message is StringMessage || message is WideStringMessage))
                return;

            if (printAgents)
            {
                this.ContinuePrint(ResultCode.PrintOriginal);
            }
        }
    }
}
