namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    abstract class PrimitiveTester<R> : MyPatient
    {
        private R cruise;
        protected PrimitiveTester(R cruise)
        {
            OgreWood = cruise;
        }
        public R OgreWood
        {
            get { return cruise; }
            protected set { cruise = value; }
        }
    }
}
