using DradaRex.PrintModule.Core.Shtrih.Commands;

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Коды ошибок команд эмулятора ФР.
    /// </summary>
    internal sealed partial class ResultCode
    {
        /// <summary>Ошибок нет</summary>
        public static readonly ResultCode Success = new ResultCode(0x00);

        /// <summary>Команда не поддерживается в данном подрежиме</summary>
        public static readonly ResultCode IncorrectSubMode = new ResultCode(0x72);

        /// <summary>Прерывает команду: ФР ответит этим кодом</summary>
        public void ThrowError()
        {
            throw new ShtrihCommandException(this);
        }
    }
}
