using System;
using System.Globalization;

namespace DradaRex.Utils
{
    internal static class TimeSpanExt
    {
        internal static string ToInvariantString(this TimeSpan span, string format)
        {
            return span.ToString(format, CultureInfo.InvariantCulture);
        }

        internal static string ToInvariantString(this TimeSpan span)
        {
            return ToInvariantString(span, "");
        }

        internal static string ToShortString(this TimeSpan span)
        {
            return ToInvariantString(span, "");
        }
    }
}
