using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Discount;
using DradaRex.PrintModule.DAL.Tax;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core
{
    internal class SectionsReportBuilder : ReportBuilder
    {
        #region Properties

        private bool _printHeaderAndFooter;

        #endregion

        #region Constructors

        public SectionsReportBuilder(ReceiptContext receipt)
            : base(receipt)
        {
        }

        #endregion

        #region Public Methods

        public SectionsReportBuilder WithHeaderAndFooter(bool print)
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
                AddHeader(NameResource.SectionReport.ToUpper());
            }

            AddSections();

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

        private void AddSections()
        {
            foreach (var section in UserData.Sections)
            {
                Add
                (line =>
                    line.AddLabel(
                    CommonResource.Section.ToUpper())
                    .AddValue(section.Code.ToString())
                );

                AddOperations(section.Operations);
            }

            AddSeparatorLine('=');

            Add(line =>
            line.AddTitle(
            NameResource.TotalBySections.ToUpper()));

            AddTotals
            (UserData.Sell.ToSummary(),
            UserData.Buy.ToSummary(),
            UserData.ReturnSell.ToSummary(),
            UserData.ReturnBuy.ToSummary()
            );
        }
        #endregion
    }
}
