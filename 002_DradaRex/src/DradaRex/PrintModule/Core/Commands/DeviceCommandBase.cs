namespace DradaRex.PrintModule.Core.Commands
{
    /// <summary>
    /// Команда устройства: поля её заголовка (адрес, резерв, группа и код команды, длина данных, флаги) и её текст.
    /// </summary>
    internal abstract class DeviceCommandBase
    {
        public abstract byte Address { get; }

        public abstract byte Reserved { get; }

        public abstract byte CommandGroup { get; }

        public abstract byte CommandCode { get; }

        public abstract byte DataLength { get; }

        public abstract byte Flags { get; }

        /// <summary>Байты команды текстом</summary>
        public abstract string CommandText { get; }
    }
}
