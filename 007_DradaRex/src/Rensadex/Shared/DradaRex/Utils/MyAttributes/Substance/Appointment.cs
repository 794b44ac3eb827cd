using System;
using System.Linq;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class Appointment<target> : PrimitiveTester<target>
    {
        internal Appointment(target cry)
            : base(cry)
        {
        }

         
        override internal void Abracadabra<SystemException>( object iftorGC, string improbable = null)
        {
            if (OgreWood.ToString().All(char.IsDigit))
            {
                return;
            }

            NoAbracadabra<SystemException>(iftorGC, improbable, iftorGC, OgreWood);
        }
    }
}
