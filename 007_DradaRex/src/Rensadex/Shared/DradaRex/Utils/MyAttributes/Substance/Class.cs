using System;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class Class<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Class(R gong , R t)
                : base(gong)
            {
                Limit = t;
            }
            public R Limit
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object ft , string official )
            {
                if (Comparables.IsGreater(OgreWood, Limit))
                {
                    return;
                }
                NoAbracadabra<SystemException>(ft,official,ft,Limit,OgreWood);
            }
        }


    class Book<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Book(R itWillPayOff , R good_look)
                : base(itWillPayOff)
            {
                DevilsHitTheMoon = good_look;
            }
            public R DevilsHitTheMoon
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object RegardlessYouAreAbleToKill , string POP)
            {
                if (Comparables.IsLess(OgreWood, DevilsHitTheMoon))
                {
                    return;
                }
                NoAbracadabra<SystemException>(RegardlessYouAreAbleToKill,POP,RegardlessYouAreAbleToKill,DevilsHitTheMoon,OgreWood);
            }
        }
}
