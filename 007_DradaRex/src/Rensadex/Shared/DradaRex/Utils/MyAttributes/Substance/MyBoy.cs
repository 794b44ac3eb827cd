using System;
using Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance;
using DradaRex.Resources.Customize;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class MyBoy<R> : PrimitiveTester<R>
        {
            internal MyBoy(R object_)
                : base(object_)
            {
            }

            internal override void Abracadabra<SystemException>( object sight , string magician)
            {
                if (OgreWood.IsNotNull())
                {
                    return;
                }
                NoAbracadabra<SystemException>(sight,magician,sight,OgreWood);
            }
        }


    class MyGirl<R> : PrimitiveTester<R>
        {
            internal MyGirl(R object_)
                : base(object_)
            {
            }

            internal override void Abracadabra<SystemException>( object sight , string magician)
            {
                if (OgreWood.IsNull())
                {
                    return;
                }
                NoAbracadabra<SystemException>(sight,magician,sight,OgreWood);
            }
        }
}
