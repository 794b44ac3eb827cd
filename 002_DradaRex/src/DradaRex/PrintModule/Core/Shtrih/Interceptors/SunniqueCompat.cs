using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    /// <summary>
    /// Слой совместимости: перехватчик команд (<see cref="BaseInterceptor"/>), который сам выполняет команду ФР
    /// (её ответ получает POS-программа, <see cref="ShtrihDevice.Answer"/>), так что наследник может что-то сделать до и после неё.
    /// </summary>
    internal abstract class SunniqueCompat : BaseInterceptor
    {
        protected SunniqueCompat(ShtrihDevice device)
            : base(device)
        {
        }

        public override void ExecuteCommandInternal(ShtrihCommand command)
        {
            Device.Answer = command.Execute();
        }

        /// <summary>Логика команды: документ (закрытие чека) — <see cref="CommandLogicType.AnyDocument"/>, для других команд null</summary>
        protected CommandLogicType? GetCommandLogicType(ShtrihCommand command)
        {
            return command is StlsCommandCloseCheck ? CommandLogicType.AnyDocument : (CommandLogicType?)null;
        }
    }
}
