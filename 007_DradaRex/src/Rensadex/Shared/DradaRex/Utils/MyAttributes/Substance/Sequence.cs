using System.Collections.Generic;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    abstract class Sequence<R> : MyPatient
    {
        private IEnumerable<R> hopeless;
        protected Sequence(IEnumerable<R> surprise)
        {
            OnTopOf = surprise;
        }
        public IEnumerable<R> OnTopOf
        {
            get { return hopeless; }
            protected set { hopeless = value; }
        }
    }
}
