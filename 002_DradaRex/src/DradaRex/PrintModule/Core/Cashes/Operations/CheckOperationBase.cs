namespace DradaRex.PrintModule.Core.Cashes.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DradaRex.Constants.Enums;
    using DradaRex.PrintModule.Core.Infrastructure;
    using DradaRex.PrintModule.Core.Shtrih;
    using DradaRex.PrintModule.Core.Shtrih.Enums;
    using DradaRex.PrintModule.Core.Shtrih.Tags;
    using DradaRex.Utils;

    /// <summary>
    /// Представляет чековую операцию ККМ.
    /// </summary>
    /// <remarks>
    /// Допускает применение скидки/наценки на итог чека и оплату несколькими типами оплат.
    /// </remarks>
    internal abstract class CheckOperationBase : CheckOperationWithTaxBase, IOperationWithModifier
    {
        /// <summary>
        /// Сумма итогового документа.
        /// </summary>
        private decimal amount;

        /// <summary>
        /// Перечень оплат.
        /// </summary>
        private readonly List<PaymentValue> moneyItems;

        /// <summary>
        /// Величина модификатора, представленного в процентах. Если не признак модификатора, то 0.
        /// </summary>
        private decimal modifierPercent;

        /// <summary>
        /// Перечень строк, соответствующих данному типу документа.
        /// </summary>
        private string textOper;

        /// <summary>
        /// Тип операции.
        /// </summary>
        private OperationTypeEnum type;

        /// <summary>
        /// Сумма документа до применения скидки/наценки.
        /// </summary>
        private decimal moneySumTotal;

        /// <summary>
        /// Сумма скидки/наценки.
        /// </summary>
        private decimal moneySumExchange;

        /// <summary>
        /// Сумма сдачи.
        /// </summary>
        private decimal moneySumDelta;

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="CheckOperationBase"/> с заданными параметрами.
        /// </summary>
        /// <param name="device">ККМ, которая выполняет текущую операцию.</param>
        /// <param name="command">Команда, по которой выполняется операция.</param>
        public CheckOperationBase(ShtrihDevice device, CommandFrame command)
            : base(device, command)
        {
            this.SupportedOperations
                .AddItem(OperationCode.Sell)
                .AddItem(OperationCode.SellReturn)
                .AddItem(OperationCode.Buy)
                .AddItem(OperationCode.BuyReturn);

            this.moneyItems = new List<PaymentValue>();
        }

        /// <summary>
        /// Возвращает тип модификатора - наценка или скидка - который применяется как скидка/наценка на итоговую сумму документа.
        /// </summary>
        public ModifierTypeEnum? ModifierType
        {
            get
            {
                return this.ModifierPercent < 0
                    ? ModifierTypeEnum.Modifier
                    : this.ModifierPercent > 0
                        ? ModifierTypeEnum.Discount
                        : new ModifierTypeEnum?();
            }
        }

        #region Свойства, выдаемые в ответе

        /// <summary>
        /// Возвращает или устанавливает сумму итогового документа.
        /// </summary>
        public override decimal Amount
        {
            get { return this.amount; }
            protected set { this.amount = value; }
        }

        /// <summary>
        /// Возвращает итоговую сумму операции (чтобы различать сумму документа и сумму операции, как правило предшествующей началу печати документов).
        /// </summary>
        public override decimal TotalAmount
        {
            get { return this.Amount; }
        }

        /// <summary>
        /// Возвращает перечень всех оплат.
        /// </summary>
        public List<PaymentValue> MoneyItems
        {
            get { return this.moneyItems; }
        }

        /// <summary>
        /// Возвращает перечень оплат с указанием типа оплаты.
        /// </summary>
        [ResultProperty("Payments", ResultPropertyOptions.Conditional)]
        public string PaymentsSerialized
        {
            get
            {
                return this.MoneyItems
                    .Where(m => m.Type != null)
                    .Serialize(m => string.Format(Resources.RS.TaxValueSerializator, m.Type.Number, m.Value),
                        Resources.Tags.Separator);
            }
        }

        /// <summary>
        /// Возвращает или устанавливает значение модификатора, который используется как скидка/наценка на итоговую сумму.
        /// </summary>
        /// <remarks>
        /// 0, если не применяется.
        /// </remarks>
        [ResultProperty("ModifierPercent", ResultPropertyOptions.Conditional)]
        public decimal ModifierPercent
        {
            get
            {
                return this.modifierPercent;
            }

            private set
            {
                this.modifierPercent = value;
            }
        }

        /// <summary>
        /// Возвращает или устанавливает произвольные строки текста документа.
        /// </summary>
        [ResultProperty("Text", ResultPropertyOptions.Conditional)]
        public string Text
        {
            get { return this.textOper; }
            protected set { this.textOper = value; }
        }

        /// <summary>
        /// Возвращает или устанавливает тип операции в пределах чекового документа.
        /// </summary>
        public OperationTypeEnum Type
        {
            get
            {
                return this.type;
            }

            private set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Возвращает сумму документа до применения скидки/наценки.
        /// </summary>
        public decimal MoneySumTotal
        {
            get { return this.moneySumTotal; }
            private set { this.moneySumTotal = value; }
        }

        /// <summary>
        /// Возвращает сумму скидки/наценки на итог документа.
        /// </summary>
        public decimal MoneySumExchange
        {
            get { return this.moneySumExchange; }
            private set { this.moneySumExchange = value; }
        }

        /// <summary>
        /// Возвращает сумму сдачи для документов с оплатой наличными деньгами.
        /// </summary>
        public decimal MoneySumDelta
        {
            get { return this.moneySumDelta; }
            private set { this.moneySumDelta = value; }
        }

        #endregion

        /// <summary>
        /// Возвращает признак того, что догенерирования следующего состояния операции в проксирующий ККМ не происходит.
        /// </summary>
        public bool EKAZNextState
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        protected override void ProcessOperationCore()
        {
            base.ProcessOperationCore();

            foreach (var paymentType in this.FR.Tags.GetTags<PaymentTypes>().OrderBy(m => m.Number))
            {
                var moneyItem = new PaymentValue();
                moneyItem.Type = paymentType;
                moneyItem.Value = (decimal)this.FR.ReadNumber(5) / this.FR.Tags.Settings.Parameters.Multiplier;

                this.MoneyItems.Add(moneyItem);
            }

            this.ModifierPercent = (decimal)this.FR.ReadNumber(2) / 100M;

            this.ReadTaxTypes();
            this.ResetTaxTypes();
            this.CalcValues();
            this.CalcTaxValues();

            this.Text = DeviceEncoding.Decode(this.FR.ReadToEnd());

            this.CalcCheckModifier();
        }

        /// <summary>
        /// Устанавливает тип операции по выполняемой команде.
        /// </summary>
        protected void CalcCheckModifier()
        {
            //установка типа операции с документом
            if (this.FR.Tags.Operation == OperationCode.Sell)
            {
                this.Type = OperationTypeEnum.Sell;
            }
            else if (this.FR.Tags.Operation == OperationCode.SellReturn)
            {
                this.Type = OperationTypeEnum.SellReturn;
            }
            else if (this.FR.Tags.Operation == OperationCode.Buy)
            {
                this.Type = OperationTypeEnum.Buy;
            }
            else if (this.FR.Tags.Operation == OperationCode.BuyReturn)
            {
                this.Type = OperationTypeEnum.BuyReturn;
            }
        }

        /// <inheritdoc/>
        protected override void Validate()
        {
            base.Validate();

            if (this.Amount == 0 && this.FR.Tags[TagDictionary.PrintCheckBarcode] == 1)
            {
                this.Fail(Responses.ZeroAmount);
            }

            if (this.Amount < 0)
            {
                this.Fail(Responses.NegativeAmount);
            }

            if (this.MoneyItems.Sum(m => m.Value) < this.Amount)
            {
                this.Fail(Responses.NotEnoughMoney);
            }

            if (this.MoneyItems.Where(m => m.Type.Number != 1).Sum(m => m.Value) > this.Amount)
            {
                this.Fail(Responses.NonCashExceedsAmount);
            }
        }

        /// <inheritdoc/>
        protected override void ApplyOperation()
        {
            this.CloseOperation = !this.FR.Tags.Settings.AdvanceAsCheck
                ? OperationCode.CloseCheck
                : OperationCode.CloseAdvanceCheck;

            this.FR.Tags.Flush();

            if (this.FR.Tags[TagDictionary.CheckUseCorrection] == 1 && this.MoneyItems.Any(m => m.Type.Number == 1))
            {
                this.Reset2080To0();
            }

            if (this.FR.IsAsyncPrintEnabled)
            {
                this.FR.SetMode(SubMode.Printing);
                AsyncUtils.Execute(this.DoMakeCheque, this.ResetMode);
                return;
            }

            this.DoMakeCheque();
        }

        private void DoMakeCheque()
        {
            using (Profiler.Measure("CheckOperationBase.DoMakeCheque", ""))
            {
                this.FR.Tags.Print(this.FR.Tags.Settings.CheckTemplate);
                this.FR.Tags.Print<CheckOperationBase>(this);
            }
        }

        /// <inheritdoc/>
        protected override CommandFrame BuildResponse()
        {
            return new CommandFrame(
                this.FR.Address,
                this.FR.BeginData(Responses.Success.Code)
                    .Append(this.Operator.Number)
                    .Append((ulong)(this.MoneySumDelta * this.FR.Tags.Settings.Parameters.Multiplier), 5)
                    .ToArray());
        }

        /// <inheritdoc/>
        protected override void OnResponse(CommandFrame response)
        {
            Log.Info(string.Format("Чек закрыт, сдача: {0}, кассир: {1}", this.MoneySumDelta, this.Operator.Number));
        }

        /// <summary>
        /// Сбрасывает все необнуляемые тега ККМ.
        /// </summary>
        private void ResetTaxTypes()
        {
            //обнулим структуры налогов, если не применяем налоги
            if (this.FR.Tags[TagDictionary.SendTax] == 1)
            {
                return;
            }

            foreach (var taxItem in this.TaxValues)
            {
                taxItem.TaxType = null;
            }
        }

        /// <summary>
        /// Устанавливает итоговые суммы чека.
        /// </summary>
        protected void CalcValues()
        {
            this.MoneySumTotal = this.FR.Tags.OperationAmount;
            this.amount = this.MoneySumTotal;

            if (this.ModifierType.HasValue)
            {
                this.MoneySumExchange = this.MoneySumTotal / 100M * -1 * this.ModifierPercent;
                this.amount = this.MoneySumTotal + this.MoneySumExchange;
            }

            decimal cashSum = this.MoneyItems.Where(m => m.Type.Number == 1).Sum(m => m.Value);
            decimal nonCashSum = this.MoneyItems.Where(m => m.Type.Number != 1).Sum(m => m.Value);

            if (cashSum > 0)
            {
                this.MoneySumDelta = cashSum - (this.amount - nonCashSum);
            }
        }

        private void Reset2080To0()
        {
            try
            {
                this.FR.Tags.ResetSummary(0);
            }
            catch (Exception ex)
            {
                Log.Error("Исключение внутри CheckOperationBase.Reset2080To0()." + ex);
            }
        }

        /// <summary>
        /// Устанавливает значения налоговых ставок.
        /// </summary>
        /// <param name="taxValues">Перечень налоговых ставок для применения в текущей операции.</param>
        public void SetTaxValues(TaxValue[] taxValues)
        {
            this.TaxValues = taxValues;
        }

        private void ResetMode()
        {
            this.FR.SetMode(null);
        }
    }
}
