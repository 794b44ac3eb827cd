namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihFlagsRegister : dyfmfe<dyfmeh>
    {
        public ShtrihFlagsRegister(): base("") 
        {
            for (byte number = 1; number <= 1; ++number)
            {
                rouman.Add(number, new dyfmeh(this, number));
            }
        }

        public override byte yoyhei
        {
            get
            {
                return 12;
            }
        }
    }
}
