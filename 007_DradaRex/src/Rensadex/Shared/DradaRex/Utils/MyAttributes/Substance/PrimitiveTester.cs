namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    abstract class PrimitiveTester<R> : MyPatient
    {
        private R testedValue;
        protected PrimitiveTester(R testedValue)
        {
            OgreWood = testedValue;
        }
        public R OgreWood
        {
            get { return testedValue; }
            protected set { testedValue = value; }
        }
    }
}
