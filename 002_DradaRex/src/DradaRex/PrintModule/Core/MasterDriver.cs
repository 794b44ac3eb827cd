/*
 * Adapts the emulator driver for this module. The constructor passes every setting to
 * CashboxEmulatorDriver, wraps the SyncTimeHandler in a private Notifier, and keeps its own
 * reference to the cloud driver. The three input-emulator properties are aliases for the inherited
 * port name, baud rate and timeout, so a value set under one name is seen under the other.
 * Notifier writes each notice to the application log first and then forwards it to the handler.
 */
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Threading;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Обработчик извещений кассы (синхронизация времени и прочие сообщения пользователю)</summary>
    internal delegate void SyncTimeHandler(string fiscalNumber, string message);

    /// <summary>
    /// Драйвер кассы (двойня CashboxEmulatorDriver): эмулируемый ФР, вход в облако и порт эмулятора.
    /// </summary>
    internal class MasterDriver : CashboxEmulatorDriver
    {
        public MasterDriver(InterceptorType interceptorType, EmulatorModelEnum emulatorModel, bool resetDocumentNumberOn9999, bool immediateResponse, DeviceDriversConfiguration driversConfiguration, NewEmulatorDriver fiscalDriver, SyncTimeHandler syncTimeHandler, PrintingFormatSettings printingFormatSettings)
            : base(interceptorType, emulatorModel, resetDocumentNumberOn9999, immediateResponse, driversConfiguration, fiscalDriver, new Notifier(syncTimeHandler), printingFormatSettings)
        {
            // FiscalDriver holds the same argument that was handed to the base constructor, so
            // code outside can reach the cloud driver without going through the base type.
            FiscalDriver = fiscalDriver;
        }

        /// <summary>Драйвер связи кассы с облаком</summary>
        public NewEmulatorDriver FiscalDriver { get; private set; }

        /// <summary>Порт, на котором эмулятор ждёт POS-программу</summary>
        public string inputEmulatorComName
        {
            get { return EmulatorComPortName; }
            set { EmulatorComPortName = value; }
        }

        public BaudRates inputEmulatorBaudRate
        {
            get { return EmulatorBaudRate; }
            set { EmulatorBaudRate = value; }
        }

        public int inputEmulatorTimeout
        {
            get { return EmulatorTimeout; }
            set { EmulatorTimeout = value; }
        }

        /// <summary>Создаёт ФР, входит в облако и получает сведения о кассе</summary>
        public void Init()
        {
            muqyib();
        }

        /// <summary>Передаёт извещения кассы обработчику</summary>
        private sealed class Notifier : ICashboxNotifier
        {
            private readonly SyncTimeHandler handler;

            /// <summary>
            /// A null handler is allowed, and notices are then only written to the log.
            /// </summary>
            public Notifier(SyncTimeHandler handler)
            {
                this.handler = handler;
            }

            /// <summary>
            /// Logs the notice at info level and then passes source and text to the handler, whose
            /// first parameter is named fiscalNumber.
            /// </summary>
            public void mjdnpg(string source, string message)
            {
                AppLog.WriteInfo("{0}: {1}", source, message);
                if (handler != null) handler(source, message);
            }

            /// <summary>
            /// Works the same as mjdnpg except that the log entry is written at warning level. The
            /// handler gets identical arguments, so it cannot tell the two kinds of notice apart.
            /// </summary>
            public void mjdnph(string source, string message)
            {
                AppLog.WriteWarning("{0}: {1}", source, message);
                if (handler != null) handler(source, message);
            }
        }
    }
}
