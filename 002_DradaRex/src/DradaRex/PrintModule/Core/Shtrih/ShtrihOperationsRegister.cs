namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihOperationsRegister : dyfmfe<dyfmeq>
    {
        public ShtrihOperationsRegister(): base("") 
        {
            for (byte number = 1; number <= 20; ++number)
            {
                rouman.Add(number, new dyfmeq(this, number));
            }
        }

        public override byte yoyhei
        {
            get
            {
                return 3;
            }
        }
    }
}
