#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Bases;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Information;
using DradaRex.PrintModule.Core.Shtrih.Responses;
using DradaRex.Resources;

#endregion
namespace DradaRex.PrintModule.Core.Commands.BuildIn
{
    /// <summary>
    /// Операция
    /// </summary>
    [FrInfo(0xFF46, "Операция V2", InterceptorType.None, "1.16")]
    class ExecuteOperationCommand_v2 : OperationCommand
    {
        readonly ulong MaxCount = ByteConverter.ToUInt64(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF });

        private OperationTypeEnum operationType;

        public ExecuteOperationCommand_v2(CommandQueue queue, MessageOut data) : base(queue, data)
        {
            FlagsNeeded.AddItem(FrCondition.PaymentByCash)
                .AddItem(FrCondition.PaymentByElectrical)
                .AddItem(FrCondition.PaymentByPrepaid)
                .AddItem(FrCondition.PaymentByCredit);
        }

        #region Properties

        [FrProp("OperationType", DataHelperType.Parsable)]
        public override OperationTypeEnum OperationType
        {
            get { return operationType; }
            protected set { operationType = value; }
        }
        public override decimal OperationSumm => price;
        #endregion

        #region Methods

        protected override void ExtractParams()
        {
            ReadPassword();
            ExecuteOperationCase();
            ExecuteOperationParseData();
            ExecuteOperationPrice();
            ExecuteOperationPrepareTaxation();
            ExecuteOperationCheckTax();
            ExecuteOperationSkipFirstSign();
            ExecuteOperationSkipSecondSign();
            ExecuteOperationCheckPage();
        }

        protected override void ProcessRequest()
        {
            ExcludePaymentCase();
            FinishRecieptReport();
            HandleZReport();
            base.ProcessRequest();
        }

        protected override void ExecuteCase()
        {
            base.ExecuteCase();
            switch (OperationType)
            {
                case OperationTypeEnum.Income:
                    CurrentCondition = FrCondition.PaymentByCash;
                    break;
                case OperationTypeEnum.IncomeReturn:
                    CurrentCondition = FrCondition.PaymentByElectrical;
                    break;
                case OperationTypeEnum.Expense:
                    CurrentCondition = FrCondition.PaymentByPrepaid;
                    break;
                case OperationTypeEnum.ExpenseReturn:
                    CurrentCondition = FrCondition.PaymentByCredit;
                    break;
            }
        }

        private void HandleZReport()
        {
            var defaultTaxInfo = Devices.FirstOrDefault(o => o.Tax != null);
            if (defaultTaxInfo != null &&
                Math.Round(Math.Round(price - price / (defaultTaxInfo.Tax.Rate / 100 + 1), 4, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero) !=
                Math.Round(defaultTaxInfo.TaxTrMsg, 2, MidpointRounding.AwayFromZero))
            {
                AddMessage(Messages.SumMismatch, "Сумма расчета не соответствует сумме контрольной ленты");
            }
        }

        private void FinishRecieptReport()
        {
            if (Math.Round(QuantityNorm * Quantity, FR.DevInfo.FFDVersion.UsingFFD105 ? 2 : 0, MidpointRounding.AwayFromZero) != price)
            {
                AddMessage(Messages.SumMismatch, "Сумма расчета не соответствует сумме регистра начисления");
            }
        }

        private void ExcludePaymentCase()
        {
            FlagsNeeded.Remove(FrCondition.PaymentByCash);
            FlagsNeeded.Remove(FrCondition.PaymentByElectrical);
            FlagsNeeded.Remove(FrCondition.PaymentByPrepaid);
            FlagsNeeded.Remove(FrCondition.PaymentByCredit);

            switch (OperationType)
            {
                case OperationTypeEnum.Income:
                    FlagsNeeded.Add(FrCondition.PaymentByCash);
                    break;
                case OperationTypeEnum.IncomeReturn:
                    FlagsNeeded.Add(FrCondition.PaymentByElectrical);
                    break;
                case OperationTypeEnum.Expense:
                    FlagsNeeded.Add(FrCondition.PaymentByPrepaid);
                    break;
                case OperationTypeEnum.ExpenseReturn:
                    FlagsNeeded.Add(FrCondition.PaymentByCredit);
                    break;
            }

            if (!FlagsNeeded.Contains(FR.FLG))
            {
                AddMessage(Messages.PaymentTypeMismatch, Messages.PaymentTypeMismatch.Code + $". Смените тип операции. Текущий тип {FR.FLG.DisplayedName}");
            }
        }

        private void ExecuteOperationCase()
        {
            switch (ExtractIntFromPassword())
            {
                case 1:
                    OperationType = OperationTypeEnum.Expense;
                    break;
                case 2:
                    OperationType = OperationTypeEnum.ExpenseReturn;
                    break;
                case 3:
                    OperationType = OperationTypeEnum.Income;
                    break;
                case 4:
                    OperationType = OperationTypeEnum.IncomeReturn;
                    break;
                default:
                    OperationType = OperationTypeEnum.Expense;
                    break;
            }
        }

        private void ExecuteOperationParseData()
        {
            Quantity = (decimal)ExtractIntFromPassword(6) / 1000000;
            QuantityNorm = (decimal)ExtractIntFromPassword(5) / FR.DevInfo.FFDVersion.PriceDivisor;
        }

        private void ExecuteOperationPrice()
        {
            decimal diff, interimVariable = (decimal)ByteConverter.ToUInt64(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }) / 100;
            if (interimVariable != (diff = (decimal)ExtractIntFromPassword(5) / 100))
            {
                price = diff;
                return;
            }
            price = Math.Round(QuantityNorm * Quantity, FR.DevInfo.FFDVersion.UsingFFD105 ? 2 : 0, MidpointRounding.AwayFromZero);
        }

        private void ExecuteOperationPrepareTaxation()
        {
            ulong fval = ExtractIntFromPassword(5);
            if (fval == MaxCount)
            {
                Devices = new OPERDevice[]
                {
                    new OPERDevice()
                };
                PrepareDefaultTax();
                PrepareDefaultTaxSum();
                return;
            }

            int DevString = ExtractIntFromPassword();
            var tax_device = FR.RegInformation.GetTable<TaxTable>();
            Devices[0].Tax = tax_device.FirstOrDefault(o => o.Number == DevString);
            Devices[0].TaxTrMsg = (decimal)fval / 100;
            Devices[0].price = price;
            Devices[0].TaxSumTr = Math.Sign(OperationSumm) * Devices[0].TaxTrMsg;
        }

        private void ExecuteOperationCheckTax()
        {
            byte temp = ExtractIntFromPassword();
            if (temp == 0)
            {
                temp = 1;
            }
            var n_opting = FR.RegInformation.GetTable<DepartmentTable>();
            DepartmentPrint = n_opting.SingleOrDefault(o => o.Number == temp);
        }

        private void ExecuteOperationSkipFirstSign()
        {
            ExtractIntFromPassword();
        }

        private void ExecuteOperationSkipSecondSign()
        {
            ExtractIntFromPassword();
        }

        private void ExecuteOperationCheckPage()
        {
            FrValue = FrValueConverter.FromByte(ExtractIntFromPassword());
        }

        #endregion
    }
}
