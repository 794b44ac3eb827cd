/*
 * CanDo returns quietly when its sequence OnTopOf has any element and otherwise calls
 * NoAbracadabra; Change does the reverse.
 */
using System.Collections.Generic;
using System.Linq;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class CanDo<R> : Sequence<R>
    {
        internal CanDo(IEnumerable<R> productive)
            : base(productive)
        {

        }
        /// <summary>
        /// SystemException here is a type parameter, not System.SystemException; the sight object
        /// goes to NoAbracadabra twice.
        /// </summary>
        internal override void Abracadabra<SystemException>( object sight , string attack)
        {
            if (OnTopOf.Any())
            {
                return;
            }
            NoAbracadabra<SystemException>(sight,attack,sight,OnTopOf);
        }
    }

    partial class Change<R> : Sequence<R>
    {
        internal Change(IEnumerable<R> short_term)
            : base(short_term)
        {
        }
    }
}
