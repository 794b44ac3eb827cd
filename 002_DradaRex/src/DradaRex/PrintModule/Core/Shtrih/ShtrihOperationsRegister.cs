namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihOperationsRegister : FrRowTable<ShtrihOperationsRegisterRow>
    {
        public ShtrihOperationsRegister(): base("") 
        {
            for (byte number = 1; number <= 20; ++number)
            {
                RowsByNumber.Add(number, new ShtrihOperationsRegisterRow(this, number));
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
