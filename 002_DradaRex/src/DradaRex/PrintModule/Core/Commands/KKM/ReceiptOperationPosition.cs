/*
 * Abstract base for receipt operation positions. ValidateDetails parses quantity, price, section,
 * taxes and text from the command context in a fixed order and derives the amount. CheckDetails
 * can reject tax rates depending on a device setting. InvokeDetails then hands the position to the
 * fiscal device. Protected setters let only this class and its subclasses fill the values exposed
 * as interceptor arguments.
 */
using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.Interceptors;
using DradaRex.PrintModule.Attributes;
using DradaRex.PrintModule.Core.Attributes;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Commands.KKM
{
    abstract class ReceiptOperationPosition : BasePosition, IReceiptOperationPosition
    {
        private decimal _amount;
        private decimal _quantity;
        private decimal _price;
        private Section _section;
        private string _text;

        [InterceptorArgument("OperationType")]
        public abstract OperationTypeEnum OperationType { get; protected set; }

        protected ReceiptOperationPosition(ReceiptAndFiscalDeviceContext context, Context parentContext) : base(context, parentContext)
        {
        }

        [InterceptorArgument("Amount")]
        public override decimal Amount
        {
            get { return _amount; }
            protected set { _amount = value; }
        }

        [InterceptorArgument("Quantity")]
        public decimal Quantity
        {
            get { return _quantity; }
            protected set { _quantity = value; }
        }

        [InterceptorArgument("Price")]
        public decimal Price
        {
            get { return _price; }
            protected set { _price = value; }
        }

        public Section Section
        {
            get { return _section; }
            protected set { _section = value; }
        }

        [InterceptorArgument("SectionNumber")]
        public ushort SectionNumber
        {
            // Reports 0 when no section was matched.
            get { return (Section == null ? default(ushort) : Section.Code); }
        }

        [InterceptorArgument("Text")]
        public string Text
        {
            get { return _text; }
            protected set { _text = value; }
        }

        public bool WithoutContext
        {
            get { return false; }
        }

        protected override void ValidateDetails()
        {
            base.ValidateDetails();

            var sections = Context.FiscalDevice.Get<Sections>();

            // Quantity arrives in thousandths: a raw 2500 becomes 2.5.
            Quantity = (decimal)Context.ReadNumber(5) / 1000;
            // Price arrives in currency sub-units: with 100 per unit, a raw 1999 becomes 19.99.
            Price = (decimal)Context.ReadNumber(5) / Context.FiscalDevice.Accessor.DeviceSettings.CurrencySubUnitsPerUnit;

            // Rounds half away from zero, to 2 decimals when Accuracy is set and to whole units
            // otherwise: 19.99 × 2.5 = 49.975 gives 49.98, or 50.
            _amount = Math.Round(Price * Quantity, Context.FiscalDevice.Accessor.DeviceSettings.Accuracy ? 2 : 0, MidpointRounding.AwayFromZero);

            var sectionNumber = Context.ReadByte();

            // A section byte of 0 is treated as section 1.
            if (sectionNumber == 0) sectionNumber = 1;

            // Taxes are read after the section byte and before the text, following the order in
            // which the Read calls take fields.
            ReadTaxes();
            CheckTaxes();

            Text = TextEncoding.Decode(Context.ReadBytes());

            // SingleOrDefault leaves Section null when no code matches and throws when several
            // match.
            Section = sections.SingleOrDefault(s => s.Code == sectionNumber);
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();

            // Tax rates are checked only when this device setting equals 1; any tax with a
            // non-null Rate then sets TaxesNotAllowed.
            if (Context.FiscalDevice[""] != 1) return;

            if (ObjectHelper.IsNotEmpty(Taxes.Where(t => t.Rate != null)))
                this.SetError(Codes.TaxesNotAllowed, "");
        }

        protected override void InvokeDetails()
        {
            base.InvokeDetails();

            Context.FiscalDevice.AddPosition(this);
        }

        protected override Context UpParentContext()
        {
            // Nests the parent context under Positions, then under the receipt's Key, then under
            // one more child.
            return new Context(Context.FieldsList, Context.Child(Codes.Fields.Positions).Child(Receipt.Key).Child());
        }
    }
}
