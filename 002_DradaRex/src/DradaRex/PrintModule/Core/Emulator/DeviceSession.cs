using System.Diagnostics;
using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Emulator
{
    /// <summary>
    /// Состояние обмена с POS-программой.
    /// </summary>
    internal sealed class DeviceState
    {
        /// <summary>Начальное состояние: обмен начат или сброшен</summary>
        public static readonly DeviceState Initial = new DeviceState();
    }

    /// <summary>
    /// Сеанс обмена пакетами с эмулируемым ФР: ФР, текущая команда, состояние обмена и время выполнения команды.
    /// </summary>
    internal class DeviceSession
    {
        public DeviceSession(ShtrihDevice device)
        {
            Device = device;
            State = DeviceState.Initial;
            Stopwatch = new Stopwatch();
        }

        /// <summary>Эмулируемый ФР</summary>
        public ShtrihDevice Device { get; private set; }

        public DeviceState State { get; set; }

        public Command CurrentCommand { get; set; }

        public Stopwatch Stopwatch { get; private set; }

        /// <summary>Начало новой команды: предыдущая уже выполнена</summary>
        public void BeginCommand()
        {
            CurrentCommand = null;
        }
    }
}
