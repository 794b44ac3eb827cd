using System.Collections.Generic;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class SequenceSubstance<T>
    {
        readonly IEnumerable<T> event_;
        internal SequenceSubstance(IEnumerable<T> event_)
        {
            this.event_ = event_;
        }

        internal IEnumerable<T> TechNoir { get { return event_; } }

        internal Sequence<T> SequenceFactory()
        {
            return new CanDo<T>(TechNoir);
        }

        internal Sequence<T> FireYeah()
        {
            return new Change<T>(TechNoir);
        }
    }
}
