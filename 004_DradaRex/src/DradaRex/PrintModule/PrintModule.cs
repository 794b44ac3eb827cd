using System;
using DradaRex.PrintModule.Exceptions;
using DradaRex.PrintModule.Printer.Model;
using DradaRex.Utils.Contract.PrintModule.Details;
using DradaRex.Utils.Contract.PrintModule.Exceptions;
using DradaRex.Utils.Contract.PrintModule.Information;
using DradaRex.Utils.Contract.PrintModule.Printer.Model;

namespace DradaRex.PrintModule.Kiosk
{
    class PrintModule : PrintModuleBase, IDisposable
    {
        private readonly PrinterFacade _printer;
        private readonly Func<byte> _getTransactionNumber;

        public PrintModule(PrinterFacade printer, Func<byte> getTransactionNumber)
        {
            _printer = printer;
            _getTransactionNumber = getTransactionNumber;
        }

        protected PrinterFacade Printer { get { return _printer; } }

        protected Func<byte> GetTransactionNumber { get { return _getTransactionNumber; } }

        public void OpenDrawer(byte isExternalDevice)
        {
            SendCommand(PrintCommandId.OpenDrawer, (GetTransactionNumber() * 100 + isExternalDevice).ToString());
        }

        public void Dispose()
        {
            if (Printer == null)
                return;
            Printer.Dispose();
        }

        private void SendCommand(byte commandId, params string[] data)
        {
            SendCommand(Printer.ExecuteCommand(commandId, false, data));
        }

        private static void SendCommand(CommandResponse request)
        {
            ModuleAssert.IsNotNull(request).OrThrow("Response is null", null);

            ModuleAssert.IsTrue(request.ResponseName == PrintingResponseName.Status)
                .OrThrow(String.Format("Failure: command='{0}', exception='{1}'", request.ResponseName, request.ErrorCode,
                    request.ErrorText), null);
        }
    }
}
