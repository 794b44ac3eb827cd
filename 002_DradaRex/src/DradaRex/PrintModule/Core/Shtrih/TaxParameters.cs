using System;
using System.Collections.Generic;

namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class TaxParameters
    {
        private FnTag tax;
        private decimal sum;
        private decimal taxSum;
        private decimal turnover;

        public FnTag Tax
        {
            get { return tax; }
            set { tax = value; }
        }

        public decimal Sum
        {
            get { return sum; }
            set { sum = value; }
        }

        public decimal TaxSum
        {
            get { return taxSum; }
            set { taxSum = value; }
        }

        public decimal Turnover
        {
            get { return turnover; }
            set { turnover = value; }
        }

        private sealed class TaxEqualityComparer :
            System.Collections.Generic.IEqualityComparer<TaxParameters>
        {
            public bool Equals(TaxParameters x, TaxParameters y)
            {
                if (ReferenceEquals(x, y))
                {
                    return true;
                }

                if (x == null)
                {
                    return false;
                }

                if (y == null)
                {
                    return false;
                }

                if (x.GetType() != y.GetType())
                {
                    return false;
                }

                return object.Equals(x.Tax, y.Tax);
            }

            public int GetHashCode(TaxParameters obj)
            {
                if (obj.Tax == null)
                    return 0;
                return obj.Tax.GetHashCode();
            }
        }

        private static readonly System.Collections.Generic.IEqualityComparer<TaxParameters> taxComparerInstance =
            new TaxEqualityComparer();
        public static System.Collections.Generic.IEqualityComparer<TaxParameters> TaxComparer
        {
            get
            {
                return taxComparerInstance;
            }
        }
    }
}
