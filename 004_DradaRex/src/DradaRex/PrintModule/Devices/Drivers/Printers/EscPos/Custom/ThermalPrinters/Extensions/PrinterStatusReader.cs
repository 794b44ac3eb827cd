/*
 * Builds the status of ESC/POS thermal printers. PrinterStatusReader owns a ThermalPrinterCommands
 * over the given connection; each ReadStatus call sends four DLE EOT queries and folds the replies
 * into a PrinterStatus. SimplePrinterStatus is a fixed answer for a connection that is not open.
 * The extension method gives every description the same kind of reader.
 */
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Specific;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Extensions
{
    /// <summary>Чтение состояния принтера ESC/POS четырьмя запросами DLE EOT</summary>
    internal class PrinterStatusReader
    {
        private readonly ThermalPrinterCommands commands;

        public PrinterStatusReader(IDeviceConnection connection)
        {
            commands = new ThermalPrinterCommands(connection);
        }

        public IPrinterStatus ReadStatus()
        {
            // The queries go out in argument order: printer, error, offline, then paper roll. Each
            // one writes three bytes and reads back exactly one.
            return new Specific.PrinterStatus(commands.GetPrinterStatus(), commands.GetErrorStatus(), commands.GetOfflineStatus(), commands.GetPaperRollStatus());
        }
    }

    /// <summary>Состояние, когда порт ещё не открыт: подключён или нет, без ошибок</summary>
    internal class SimplePrinterStatus : IPrinterStatus
    {
        private readonly bool isConnected;

        public SimplePrinterStatus(bool isConnected)
        {
            this.isConnected = isConnected;
        }

        public bool IsReady { get { return isConnected; } }
        public bool IsBusy { get { return false; } }
        /// <summary>
        /// Reports an error only when not connected; paper, cover and cutter always read as fine.
        /// </summary>
        public bool HasError { get { return !isConnected; } }
        public bool IsConnected { get { return isConnected; } }
        public bool IsCoverClosed { get { return true; } }
        public bool HasMechanicalError { get { return false; } }
        public bool HasCutterError { get { return false; } }
        public bool IsPaperOut { get { return false; } }
        public bool HasUnrecoverableError { get { return false; } }
        public bool IsCoverOpen { get { return false; } }
        public bool IsOnline { get { return isConnected; } }
        public bool IsPaperNearEnd { get { return false; } }
        public bool IsFiscal { get { return false; } }
        public bool SupportsStatus { get { return true; } }
    }

    internal static class EscPosPrinterDescriptionExtensions
    {
        /// <summary>Чтение состояния принтера этой модели</summary>
        public static PrinterStatusReader CreateStatusReader(this EscPosPrinterDescriptionBase description, IDeviceConnection connection)
        {
            // The description is not consulted, so every model gets an identical reader over the
            // connection.
            return new PrinterStatusReader(connection);
        }
    }
}
