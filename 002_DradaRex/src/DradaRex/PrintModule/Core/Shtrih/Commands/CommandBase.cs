using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Кадр команды эмулятора ФР: ответ — код ошибки и данные.
    /// </summary>
    internal class CommandBase : Command
    {
        protected CommandBase(ushort command, byte[] data)
            : base(command, data)
        {
        }

        public CommandBase(EmulatorFiscalRegistrator parser, byte[] data)
            : base(0, data)
        {
        }
    }
}
