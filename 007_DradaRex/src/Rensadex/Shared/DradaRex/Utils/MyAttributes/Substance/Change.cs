/*
 * The check for Change<R>, where an empty sequence passes.
 */
using System.Linq;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    partial class Change<R>
    {
        /// <summary>
        /// Returns when OnTopOf is empty; any element sends sight, attack and the sequence to
        /// NoAbracadabra.
        /// </summary>
        internal override void Abracadabra<SystemException>( object sight , string attack)
        {
            if (!OnTopOf.Any())
            {
                return;
            }
            NoAbracadabra<SystemException>(sight,attack,sight,OnTopOf);
        }
    }
}
