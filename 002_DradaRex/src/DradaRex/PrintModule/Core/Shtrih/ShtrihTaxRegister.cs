namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihTaxRegister : FrRowTable<ShtrihTaxRegisterRow>
    {
        public ShtrihTaxRegister(): base("") 
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new ShtrihTaxRegisterRow(this, number));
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
