using System.Threading;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Состояние которое мы можем вернуть ПЕЧАТНОЙ ФОРМЫ КАССЫ
    /// </summary>
    public class PrintModulCashBoxState
    {
        /// <summary>
        /// Код состояния
        /// </summary>
        public long StateCode { get; private set; }

        /// <summary>
        /// Описание состояния для текущего языка системы
        /// </summary>
        public string StateDescription
        {
            get => Thread.CurrentThread.CurrentUICulture.Name == Constants.Global.Ru ? StateDescriptionRu : StateDescriptionEng;
        }

        /// <summary>
        /// Описание состояния на английском языке
        /// </summary>
        public string StateDescriptionEng { get; private set; }

        /// <summary>
        /// Описание состояния на русском языке
        /// </summary>
        public string StateDescriptionRu { get; private set; }

        /// <summary>
        /// Есть ли ошибка в основном состоянии
        /// </summary>
        public byte? MasterState { get; private set; }

        /// <summary>
        /// Описание состояния печатной формы кассы
        /// </summary>
        /// <param name="state">код состояния</param>
        /// <param name="engDescription">английское описание</param>
        /// <param name="rusDescription">русское описание</param>
        /// <param name="masterState">Есть ли ошибка в основном состоянии</param>
        public PrintModulCashBoxState(long state, string engDescription, string rusDescription, byte? masterState = null)
        {
            StateCode = state;
            StateDescriptionEng = engDescription;
            StateDescriptionRu = rusDescription;
            MasterState = masterState;
        }

        public override string ToString()
        {
            return StateDescription;
        }
    }
}
