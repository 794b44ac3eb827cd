using System.Collections.Generic;

namespace DradaRex.PrintModule.DAL.Tax
{
    /// <summary>Налоговые ставки ФР (раздел принтера чека)</summary>
    internal class TaxRateCollection : List<TaxRate>
    {
    }

    /// <summary>Налоговая ставка: название и процент</summary>
    internal class TaxRate
    {
        public string Name { get; set; }

        public decimal Rate { get; set; }
    }
}
