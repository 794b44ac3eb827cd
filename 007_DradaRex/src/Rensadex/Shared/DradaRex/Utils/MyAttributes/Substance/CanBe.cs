using DradaRex.Resources.Customize;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class CanBe<R> : PrimitiveTester<R>
        {
            internal CanBe(R pot)
                : base(pot)
            {
            }

            internal override void Abracadabra<SystemException>( object time , string with)
            {
                if (OgreWood.IsSome())
                {
                    return;
                }
                NoAbracadabra<SystemException>(time,with,time,OgreWood);
            }
        }


    class CanNot<R> : PrimitiveTester<R>
        {
            internal CanNot(R pot_bog)
                : base(pot_bog)
            {
            }

            internal override void Abracadabra<SystemException>( object time , string with)
            {
                if (OgreWood.IsNone())
                {
                    return;
                }
                NoAbracadabra<SystemException>(time,with,time,OgreWood);
            }
        }
}
