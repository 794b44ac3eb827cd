namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    internal sealed partial class ResultCode
    {
        /// <summary>Идёт печать предыдущей команды</summary>
        public static readonly ResultCode PrintingInProgress = new ResultCode(0x50);

        /// <summary>Ожидание команды продолжения печати</summary>
        public static readonly ResultCode WaitingForContinue = new ResultCode(0x58);

        /// <summary>Нет чековой ленты</summary>
        public static readonly ResultCode NoPaper = new ResultCode(0x6B);

        /// <summary>Бумага вставлена после её активного отсутствия: ФР ждёт команды продолжения печати (0x58)</summary>
        public static readonly ResultCode LowPaper = WaitingForContinue;
    }
}
