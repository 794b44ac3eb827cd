namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihTaxRegister : dyfmfe<dyfmef>
    {
        public ShtrihTaxRegister(): base("") 
        {
            for (byte number = 1; number <= 1; ++number)
            {
                rouman.Add(number, new dyfmef(this, number));
            }
        }

        public override byte yoyhei
        {
            get
            {
                return 13;
            }
        }
    }
}
