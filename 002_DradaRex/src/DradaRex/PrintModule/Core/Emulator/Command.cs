using System.Linq;
using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Emulator
{
    /// <summary>
    /// Команда обработчика пакетов.
    /// </summary>
    internal abstract class Command
    {
        protected Command(Packet request)
        {
            Request = request;
        }

        public Packet Request { get; private set; }

        public abstract string Name { get; }

        /// <summary>Состояние обмена после выполнения; null — не меняется</summary>
        public virtual DeviceState NextState
        {
            get { return null; }
        }

        public abstract Packet Execute();

        public virtual void Complete()
        {
        }
    }

    /// <summary>
    /// Команда эмулируемого ФР: запрос выполняет сам ФР, его ответ уходит данными после кода команды.
    /// </summary>
    internal class RegisterCommand : Command
    {
        private readonly ShtrihDevice device;

        public RegisterCommand(ShtrihDevice device, Packet request) : base(request)
        {
            this.device = device;
        }

        public override string Name
        {
            get { return string.Format("0x{0:X2}", Request.Code.Value); }
        }

        public override Packet Execute()
        {
            var answer = device.Execute(Request.Bytes);
            return new Packet(Request, ResponseCodes.Completed, answer.Skip(1).ToArray());
        }
    }

    /// <summary>
    /// Создаёт команды сеанса по пакету запроса.
    /// </summary>
    internal class CommandFactory
    {
        private readonly DeviceSession session;

        public CommandFactory(DeviceSession session)
        {
            this.session = session;
        }

        public Command Create(Packet request)
        {
            return new RegisterCommand(session.Device, request);
        }
    }
}
