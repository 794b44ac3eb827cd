using System;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class Type<R> : PrimitiveTester<R>
    {
        public System.Text.RegularExpressions.Regex doingDrugs
        {
            get;
            protected set;
        }
        internal Type(R fromHereToEternity , System.Text.RegularExpressions . Regex doingDrugs)
            : base(fromHereToEternity)
        {
            this.doingDrugs = doingDrugs;
        }
        internal override void Abracadabra<SystemException>( object object_of , string av)
        {
            if (doingDrugs.IsMatch(OgreWood.ToString()))
            {
                return;
            }
            NoAbracadabra<SystemException>(object_of,av,object_of,doingDrugs.ToString(),OgreWood);
        }
    }
}
