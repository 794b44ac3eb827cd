namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihFlagsRegister : FrRowTable<ShtrihFlagsRegisterRow>
    {
        public ShtrihFlagsRegister(): base("") 
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new ShtrihFlagsRegisterRow(this, number));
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
