namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ShtrihEjRegister : FrRowTable<ShtrihEjRegisterRow>
    {
        public ShtrihEjRegister(): base("") 
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new ShtrihEjRegisterRow(this, number));
            }
        }

        public override byte yoyhei
        {
            get
            {
                return 15;
            }
        }
    }
}
