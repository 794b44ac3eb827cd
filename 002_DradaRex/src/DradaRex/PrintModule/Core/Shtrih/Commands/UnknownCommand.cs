/*
 * Answers any command code the emulator does not implement with a CommandNotSupported error,
 * logging the code in hex.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Команда, которой нет в эмуляторе: ФР отвечает «команда не поддерживается».
    /// </summary>
    internal class UnknownCommand : ShtrihCommand
    {
        public UnknownCommand(ShtrihDevice device, ShtrihCommandStruct request)
            : base(device, request)
        {
        }

        public override ShtrihCommandStruct Execute()
        {
            AppLog.WriteWarning("Команда 0x{0:X2} не поддерживается", Request.CommandCode);
            // The reply keeps the request's command code and carries only the one-byte error code.
            return new ShtrihCommandStruct(Request, ResultCode.CommandNotSupported);
        }
    }
}
