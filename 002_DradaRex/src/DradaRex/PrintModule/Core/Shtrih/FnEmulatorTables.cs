using DradaRex.PrintModule.Core.Shtrih;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class FnEmulatorTables
    {
        private FnPaymentRequisiteTag counter;
        private decimal value;

        public FnPaymentRequisiteTag Counter
        {
            get { return counter; }
            set { counter = value; }
        }

        public decimal Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
