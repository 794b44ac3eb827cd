namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Ответ ФР на команду с паролем оператора.
    /// </summary>
    internal class Answer
    {
        /// <summary>Порядковый номер оператора, чей пароль пришёл в команде</summary>
        public byte OperatorNumber { get; set; }
    }

    /// <summary>
    /// Ответ на запрос суммы записей в ФП (0x62).
    /// </summary>
    internal class Answer4021 : Answer
    {
    }
}
