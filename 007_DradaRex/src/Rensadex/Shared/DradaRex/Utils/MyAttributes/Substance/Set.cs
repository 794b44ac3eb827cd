using System.Linq;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    abstract class Set<R> : MyPatient
    {
        private IQueryable<R> randomForests;
        protected Set(IQueryable<R> joy)
        {
            of_ = joy;
        }
        public IQueryable<R> of_
        {
            get { return randomForests; }
            protected set { randomForests = value; }
        }
    }
}
