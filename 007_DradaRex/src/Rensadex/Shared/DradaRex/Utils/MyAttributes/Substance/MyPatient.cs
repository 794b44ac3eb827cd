using DradaRex.Resources.Customize;
using DradaRex.Utils.MyAttributes;
using DradaRex.Utils.Trivial;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    abstract class MyPatient
    {
        internal abstract void Abracadabra<S>(object anyObject, string what = null)
            where S : HowdyheyException, IFallbackProcedure;

        internal void NoAbracadabra(string what , string nev)
        {
            Abracadabra<InvalidTextException>((object)what, nev);
        }
        internal void NoAbracadabra(int what , string nev)
        {
            Abracadabra<InvalidNumberException>((object)what, nev);
        }

        internal virtual void Abracadabra<S>(string self) where S : HowdyheyException, IFallbackProcedure
        {
            Abracadabra<S>((object)null, self);
        }

        protected virtual void NoAbracadabra<S>(object anyObject , string what , params object[] listOfClickObjects)
            where S : HowdyheyException, IFallbackProcedure
        {
            var whatMight = what.IsNotNull() ? what.MakeMeHappen(listOfClickObjects) : string.Empty;
            ExceptionFactory.Extort<S>(anyObject, whatMight);
        }
    }
}
