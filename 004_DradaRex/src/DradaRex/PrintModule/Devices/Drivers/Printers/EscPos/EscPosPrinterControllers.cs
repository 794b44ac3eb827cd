namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos
{
    /// <summary>Управление принтером: байты команд уходят в канал принтера.</summary>
    internal abstract class AbstractPrinterController
    {
        public abstract void Send(byte[] data);
    }

    /// <summary>Управление ESC/POS принтером поверх канала другого контроллера.</summary>
    internal class EscPosPrinterController : AbstractPrinterController
    {
        private readonly AbstractPrinterController channel;

        public EscPosPrinterController(AbstractPrinterController channel = null)
        {
            this.channel = channel;
        }

        public override void Send(byte[] data) => channel?.Send(data);

        /// <summary>Отрезка чека; принтер без ножа ничего не делает.</summary>
        public virtual void Cut()
        {
        }
    }

    /// <summary>ESC/POS принтер без ножа (или с автоотрезом).</summary>
    internal class GeneralEscPosPrinterController : EscPosPrinterController
    {
    }

    /// <summary>ESC/POS принтер с ножом: отрезка командой GS V.</summary>
    internal class SimpleCutterEscPosPrinterController : EscPosPrinterController
    {
        public SimpleCutterEscPosPrinterController(AbstractPrinterController channel) : base(channel)
        {
        }

        public override void Cut() => Send(new byte[] { 0x1D, 0x56, 0x42, 0x00 });
    }
}
