namespace DradaRex.PrintModule.Core
{
    internal partial class CashboxSettings
    {
        /// <summary>Номер кассы в облаке (заводской номер, под которым касса записана в базе)</summary>
        public string CashboxUniqueNumber
        {
            get { return UniqueNumber; }
        }
    }
}
