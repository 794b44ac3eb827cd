// Классы, которые фабрика драйверов (DeviceDriverFactory) называет для принтеров ПРИМ, NCR 7197, МЁБИУС, АУРА
// и NCR 7167. Их драйверов в первом коммите нет, поэтому канал каждого такого принтера отказывает с NotSupportedException,
// как фабрика для неизвестного типа.
using System;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Канал принтера, драйвер которого не собран: создание отказывает</summary>
    internal abstract class UnbuiltChannel : IPort
    {
        /// <summary>
        /// Every derived channel passes a printer type name here, and the constructor throws
        /// NotSupportedException carrying that name, so no derived channel object is ever finished
        /// and a factory call creating one fails at this point.
        /// </summary>
        protected UnbuiltChannel(string printerType)
        {
            throw new NotSupportedException(printerType);
        }

        public event EventHandler Reconnected;
        public bool IsOpen { get { return false; } }
        public void Write(byte[] data) { throw new NotSupportedException(); }
        public byte[] Read(int count) { throw new NotSupportedException(); }
        public void Dispose() { }
    }

    /// <summary>Принтер или ящик, драйвер которого не собран (его канал отказывает раньше)</summary>
    internal abstract class UnbuiltDevice : IReceiptPrinter, ICashDrawer
    {
        /// <summary>
        /// Open, Initialize and wftrst throw NotSupportedException, while Dispose does nothing, so
        /// cleanup code that disposes one of these devices still completes.
        /// </summary>
        public void Open() { throw new NotSupportedException(); }
        public void Initialize() { throw new NotSupportedException(); }
        public void wftrst(byte pin) { throw new NotSupportedException(); }
        public void Dispose() { }
    }

    /// <summary>
    /// Each group below follows the constructor arguments of one printer family: a channel built
    /// from a serial port configuration, sometimes a protocol layer with a password, then a printer
    /// and a cash drawer. Only the channel constructors do anything, by throwing through the base
    /// with the name given.
    /// </summary>
    internal class PrimChannel : UnbuiltChannel { public PrimChannel(SerialPortConfiguration connection) : base("Prim88") { } }
    internal class PrimProtocol { public PrimProtocol(PrimChannel channel, string password) { } }
    internal class PrimPrinter : UnbuiltDevice { public PrimPrinter(PrimProtocol protocol, PrimModelEnum model) { } }
    internal class PrimCashDrawer : UnbuiltDevice { public PrimCashDrawer(PrimProtocol protocol) { } }

    internal class Ncr7197Channel : UnbuiltChannel { public Ncr7197Channel(SerialPortConfiguration connection) : base("MebiusNCR7197") { } }
    internal class Ncr7197Printer : UnbuiltDevice { public Ncr7197Printer(Ncr7197Channel channel) { } }
    internal class Ncr7197CashDrawer : UnbuiltDevice { public Ncr7197CashDrawer(Ncr7197Channel channel, Func<byte> pin, Func<byte> pulse) { } }

    internal class MebiusChannel : UnbuiltChannel { public MebiusChannel(SerialPortConfiguration connection) : base("Mebius3K") { } }
    /// <summary>
    /// CreatePrinter throws as well, so the Mebius printer is reachable only through this protocol
    /// method and has no class of its own.
    /// </summary>
    internal class MebiusProtocol { public MebiusProtocol(MebiusChannel channel, string password) { } public IReceiptPrinter CreatePrinter() { throw new NotSupportedException(); } }
    internal class MebiusCashDrawer : UnbuiltDevice { public MebiusCashDrawer(MebiusChannel channel, Func<byte> pin, Func<byte> pulse) { } }

    internal class AuraChannel : UnbuiltChannel { public AuraChannel(SerialPortConfiguration connection) : base("Aura") { } }
    internal class AuraPrinter : UnbuiltDevice { public AuraPrinter(AuraChannel channel, int password, int userPassword, bool use80mmPaper) { } }
    internal class AuraCashDrawer : UnbuiltDevice { public AuraCashDrawer(AuraChannel channel, int password, int userPassword, Func<byte> pin, Func<byte> onTime, Func<byte> offTime) { } }

    /// <summary>
    /// The names passed to the base differ from the class names, for example "PortFpg1000" for the
    /// NCR 7167 channel, and they are the only text the thrown exception carries.
    /// </summary>
    internal class Ncr7167Channel : UnbuiltChannel { public Ncr7167Channel(SerialPortConfiguration connection) : base("PortFpg1000") { } }
    internal class Ncr7167Protocol { public Ncr7167Protocol(Ncr7167Channel channel) { } }
    internal class Ncr7167Printer : UnbuiltDevice { public Ncr7167Printer(Ncr7167Protocol protocol) { } }
    internal class Ncr7167CashDrawer : UnbuiltDevice { public Ncr7167CashDrawer(Ncr7167Channel channel, Func<byte> pin) { } }
}
