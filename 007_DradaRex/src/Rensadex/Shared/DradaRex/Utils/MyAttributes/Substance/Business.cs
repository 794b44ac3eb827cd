namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    /// <summary>Бизнес-объект, набор которых проверяется через QueryableSubstance.</summary>
    class Business
    {
    }
}
