namespace DradaRex.PrintModule.Core.Cashes.Operations
{
    using System.Linq;
    using DradaRex.PrintModule.Core.Common;
    using DradaRex.PrintModule.Core.Infrastructure;
    using DradaRex.PrintModule.Core.Shtrih;
    using DradaRex.PrintModule.Core.Shtrih.Tags;
    using DradaRex.Utils;

    /// <summary>
    /// Представляет операцию ККМ с применением налоговых ставок.
    /// </summary>
    internal abstract class CheckOperationWithTaxBase : OperationBase
    {
        private TaxValue[] taxValues;

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="DradaRex.PrintModule.Core.Cashes.Operations.CheckOperationWithTaxBase"/> с заданными параметрами.
        /// </summary>
        /// <param name="device">ККМ, которая выполняет текущую операцию.</param>
        /// <param name="command">Команда, по которой выполняется операция.</param>
        protected CheckOperationWithTaxBase(ShtrihDevice device, CommandFrame command)
            : base(device, command)
        {
            this.TaxValues = new[]
            {
                                 new TaxValue(), new TaxValue(), new TaxValue(),
                                 new TaxValue(),
                             };
        }

        /// <summary>
        /// Возвращает или устанавливает сумму итогового документа.
        /// </summary>
        [ResultProperty("Amount", ResultPropertyOptions.Conditional)]
        public abstract decimal Amount { get; protected set; }

        /// <summary>
        /// Возвращает итоговую сумму операции.
        /// </summary>
        public abstract decimal TotalAmount { get; }

        /// <summary>
        /// Возвращает или устанавливает информацию о налоговых ставках, включая их размерность.
        /// </summary>
        public TaxValue[] TaxValues
        {
            get
            {
                return this.taxValues;
            }

            protected set
            {
                this.taxValues = value;
            }
        }

        /// <summary>
        /// Возвращает перечень ставок налога, перечисленных через разделитель.
        /// </summary>
        [ResultProperty("TaxValues", ResultPropertyOptions.Conditional)]
        public string TaxValuesSerialized
        {
            get
            {
                return this.TaxValues
                    .Where(m => m.TaxType != null)
                    .Serialize(m => string.Format(Resources.RS.TaxValueSerializator, m.TaxType.Number, m.TaxType), 
                        Resources.Tags.Separator);
            }
        }

        /// <summary>
        /// Считывает из ККМ коды налогов и заполняет ими OperationBase.TaxValues.
        /// </summary>
        /// <remarks>
        /// Чтение прекращается на первом нулевом коде налога.
        /// </remarks>
        protected void ReadTaxTypes()
        {
            var taxTypes = this.FR.Tags.GetTags<TaxTypes>();
            byte[] taxCodes = this.FR.ReadBytes(this.TaxValues.Length);

            for (int index = 0; index < this.TaxValues.Length && taxCodes[index] != 0; index++)
            {
                var code = taxCodes[index];
                this.TaxValues[index].TaxType = taxTypes.SingleOrDefault(m => m.Number == code);
            }
        }

        /// <summary>
        /// Рассчитывает суммы налогов по ставкам.
        /// </summary>
        protected void CalcTaxValues()
        {
            TaxCalculator.Calculate(this.Amount, this.TotalAmount, this.TaxValues);
        }

        /// <inheritdoc/>
        protected override void Validate()
        {
            base.Validate();

            if (CollectionUtils.IsNotEmpty(this.TaxValues
                    .Where(m => m.TaxType != null)
                    .GroupBy(m => m.TaxType.Number)
                    .Where(g => g.Count() > 1)))
            {
                this.Fail(Responses.InvalidTax);
            }

            foreach (var taxValue in TaxUtils.GetUsedTaxValues(this.TaxValues))
            {
                if (!this.FR.Tags.Settings.Parameters.TaxRates.Contains((uint)taxValue.TaxType.Rate * 100u))
                {
                    Log.Warn("Ставка налога {0} ({1}) не поддерживается ККМ.", taxValue.TaxType.Rate, taxValue.TaxType.Rate);
                    this.Fail(Responses.InvalidTax);
                }
            }
        }
    }
}
