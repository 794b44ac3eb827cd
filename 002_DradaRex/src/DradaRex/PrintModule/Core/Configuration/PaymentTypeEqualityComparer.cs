/*
 * Treats two PaymentType objects as equal when they have the same runtime type and the same
 * NdsType, ignoring every other member. A shared stateless instance is exposed through Default so
 * callers need not create their own.
 */
namespace DradaRex.PrintModule.Core.Configuration
{
    using System.Collections.Generic;

    using DradaRex.Constants.Enums;

    internal sealed class PaymentTypeEqualityComparer : IEqualityComparer<PaymentType>
    {
        private static readonly IEqualityComparer<PaymentType> defaultComparer = new PaymentTypeEqualityComparer();

        public static IEqualityComparer<PaymentType> Default
        {
            get
            {
                return defaultComparer;
            }
        }

        public bool Equals(PaymentType x, PaymentType y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null)) return false;
            if (ReferenceEquals(y, null)) return false;
            // A derived type and its base never compare equal, even with identical NdsType.
            if (x.GetType() != y.GetType()) return false;
            return object.Equals(x.NdsType, y.NdsType);
        }

        public int GetHashCode(PaymentType obj)
        {
            unchecked
            {
                // The hash uses only NdsType, so objects that Equals treats as equal always hash
                // alike. obj is dereferenced without a null check, so it must not be null.
                var hashCode = obj.NdsType.GetHashCode();
                var hashCodeWithoutSum = (int)obj.NdsType;
                hashCode = hashCode * 397 ^ obj.NdsType.GetHashCode();
                hashCode = hashCode * 397 ^ hashCodeWithoutSum.GetHashCode();
                return hashCode;
            }
        }
    }
}
