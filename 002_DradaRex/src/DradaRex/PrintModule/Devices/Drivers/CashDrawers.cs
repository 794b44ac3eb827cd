using System;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Денежный ящик принтера ESC/POS (ESC p) с импульсом из параметров кассы; выход задаёт каждое открытие (номер ящика от POS-программы)</summary>
    internal class EscPosCashDrawer : CashDrawer, ICashDrawer
    {
        public EscPosCashDrawer(IPort port, Func<byte> pin, Func<byte> onTime, Func<byte> offTime)
            : base(DeviceConnectionPort.For(port), onTime, offTime)
        {
        }

        public void Initialize()
        {
        }
    }

    /// <summary>Денежный ящик ФР ШТРИХ (команда 0x28)</summary>
    internal class ShtrihCashDrawer : ICashDrawer
    {
        private readonly ShtrihCommands protocol;

        public ShtrihCashDrawer(ShtrihCommands protocol)
        {
            this.protocol = protocol;
        }

        public void Initialize()
        {
        }

        public void wftrst(byte pin)
        {
            protocol.OpenCashDrawer(pin);
        }

        public void Dispose()
        {
            protocol.Dispose();
        }
    }

    /// <summary>ФР ШТРИХ, подключённый как принтер кассы</summary>
    internal class ShtrihFiscalRegistrar : IFiscalRegistrar
    {
        private readonly ShtrihCommands protocol;

        public ShtrihFiscalRegistrar(ShtrihCommands protocol)
        {
            this.protocol = protocol;
        }

        public void Dispose()
        {
            protocol.Dispose();
        }
    }
}
