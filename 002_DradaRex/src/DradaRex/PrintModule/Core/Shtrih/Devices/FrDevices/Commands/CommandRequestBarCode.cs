using DradaRex.PrintModule.Core.Data;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using ClassStatus = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;
using System;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Devices.Printers.Commands;
using DradaRex.PrintModule.Devices.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices.Commands
{
    /// <summary>
    /// Запрос штриход-кода
    /// </summary>
    internal class CommandRequestBarCode : CommandBase
    {
        public CommandRequestBarCode(FiscalRegister fr, Command awaiter) : base(fr, awaiter) { _requestFlags.AddItem(RequestFlags.RequireConnection); }

        protected override Command GetNextCommand()
        {
            Logger.Info("Barcode: 0x{0} ({1})", FR.Barcode.ToString("X2"), FR.BarcodeBuffer.Aggregate(String.Empty, (x, y) => x + y.ToString("X2") + " ").Trim());
            return new CommandReadData(FR.Barcode);
        }
    }
}
