using System;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class Economics<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Economics(R fromUpTop , R toEternity)
                : base(fromUpTop)
            {
                go = toEternity;
            }
            public R go
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object monoOnosuke , string readException)
            {
                if (Comparables.AreEqual(OgreWood,go))
                {
                    return;
                }
                NoAbracadabra<SystemException>(monoOnosuke,readException,monoOnosuke,go,OgreWood);
            }
            internal override void Abracadabra<SystemException>(string readException)
            {
                if (Comparables.AreEqual(OgreWood,go))
                {
                    return;
                }
                NoAbracadabra<SystemException>(null,readException,go,OgreWood);
            }
        }


    class Differs<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Differs(R value , R target)
                : base(value)
            {
                Target = target;
            }
            public R Target
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object holder , string text)
            {
                if (Comparables.AreNotEqual(OgreWood,Target))
                {
                    return;
                }
                NoAbracadabra<SystemException>(holder,text,holder,Target,OgreWood);
            }
        }
}
