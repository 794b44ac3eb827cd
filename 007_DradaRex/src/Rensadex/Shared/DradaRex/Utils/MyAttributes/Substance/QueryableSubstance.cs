using System.Linq;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class QueryableSubstance<T> where T : Business
    {
        readonly IQueryable<T> Of;
        internal QueryableSubstance(IQueryable<T> s_of)
        {
            Of = s_of;
        }

        internal IQueryable<T> OfName { get { return Of; } }

        internal Set<T> SetFactory()
        {
            return new Knowledge<T>(OfName);
        }

        internal Set<T> HaveGone()
        {
            return new MyJobDesc<T>(OfName);
        }
        
    }
}
