using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Interfaces;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Base;
using DradaRex.PrintModule.Devices.BarcodeScanners;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core
{
    internal abstract class DocumentExecutorProxy : IDocumentExecutorProxy
    {
        private readonly IDocument mDocument;

        public abstract void ProcessRequest(AbstractCommand acCommand);

        protected DocumentExecutorProxy(IDocument documentExecuting)
        {
            mDocument = documentExecuting;
        }

        protected IDocument Document => mDocument;

        protected virtual void ThrowException(DeviceErrorCodeEnum errorCode)
        {
            throw new DeviceException(errorCode);
        }

        protected virtual void ThrowException(DeviceErrorCodeEnum errorCode, string message)
        {
            throw new DeviceException(errorCode, message);
        }
    }
}
