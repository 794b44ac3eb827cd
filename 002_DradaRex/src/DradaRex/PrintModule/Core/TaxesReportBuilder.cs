using System;
using System.Globalization;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Comparers;
using DradaRex.PrintModule.DAL.Discount;
using DradaRex.PrintModule.DAL.Tax;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core
{
    internal class TaxesReportBuilder : ReportBuilder
    {
        #region Properties

        private bool _printHeaderAndFooter;

        #endregion

        #region Constructors

        public TaxesReportBuilder(ReceiptContext receipt)
            : base(receipt)
        {
        }

        #endregion

        #region Public Methods

        public TaxesReportBuilder WithHeaderAndFooter(bool print)
        {
            _printHeaderAndFooter = print;

            return this;
        }

        #endregion

        #region Override Methods

        protected override void Compose()
        {
            if (_printHeaderAndFooter)
            {
                AddHeader(StringTable.Get("", 60725));
            }

            AddTaxes();

            if (_printHeaderAndFooter == false)
            {
                return;
            }

            if (UserData.OfflineMode)
            {
                this.AddFooter();

                return;
            }

            this.AddFooter(Receipt.Printer.Settings.Cashbox.RegistrationNumber);
        }

        #endregion

        #region Private Methods

        private void AddTaxes()
        {
            foreach (var rate in Receipt.Printer
                .GetSection<TaxRateCollection>()
                .Where(r => r.Rate > decimal.Zero))
            {
                Add(line => line
                .AddLabel(rate.Name ?? string.Empty)
                .AddValue(rate.Rate
                .ToString(StringTable.Get("", 58081), CultureInfo.InvariantCulture) + StringTable.Get("", 62386)));
            }

            AddSeparatorLine('-');

            foreach (var tax in UserData.Taxes
                    .OrderBy(t => t.OperationType, new OperationTypeComparer())
                    .ThenBy(t => t.Type)
                    .ToList())
            {
                if (tax.Amount == decimal.Zero)
                {
                    continue;
                }

                var rate = Receipt.Printer
                    .GetSection<TaxRateCollection>()
                    .FirstOrDefault(r => r.Rate == tax.Percent);

                Add(line =>
                    line.AddLabel(EnumExtensions.GetDisplayName(tax.OperationType)
                    .ToUpperInvariant()));

                if (rate == null)
                {
                    Add(line =>
                        line.AddLabel
                        (StringTable.Get("", 62961))
                            .AddValue
                                (tax.Amount
                                .ToString(StringTable.Get("", 58081), 
                                CultureInfo.InvariantCulture)));

                    continue;
                }

                Add(line => line
                .AddLabel(StringTable.Get("", 59762) + rate.Name + StringTable.Get("", 59762)
                + rate.Rate.ToString(StringTable.Get("", 58081), CultureInfo.InvariantCulture) + StringTable.Get("", 62386))
                .AddValue(tax.Amount.ToString(StringTable.Get("", 58081), CultureInfo.InvariantCulture)));
            }
        }

        #endregion
    }
}
