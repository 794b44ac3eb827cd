using System.Linq;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class Knowledge<R> : Set<R> where R : Business
    {
        internal Knowledge(IQueryable<R> important)
            : base(important)
        { }

        internal override void Abracadabra<SystemException>( object self , string what )
        {
            if (PowerOfGrey.IfIToldYouAreNone<R>(of_))
            {
                return;
            }
            NoAbracadabra<SystemException>(self,what,self, of_);
        }
    }

    class MyJobDesc<R> : Set<R> where R : Business
    {
        internal MyJobDesc(IQueryable<R> works)
            : base(works)
        { }

        internal override void Abracadabra<SystemException>( object self , string what )
        {
            if (PowerOfGrey.IfIToldYouAreSome<R>(of_))
            {
                return;
            }
            NoAbracadabra<SystemException>(self,what,self, of_);
        }
    }
}
