using System;
using System.Collections.Generic;

class DateTimeToleranceComparer : IEqualityComparer<DateTime?>
{
    public bool Equals(DateTime? x, DateTime? y)
    {
        var hasXvalue = x.HasValue;
        var hasYvalue = y.HasValue;

        if (hasXvalue && hasYvalue)
        {
            var ts = (x.Value - y.Value);
            return Math.Abs(Math.Abs(ts.TotalMilliseconds)) < 1000;
        }
        if (!hasXvalue && !hasYvalue)
        {
            return true;
        }
        return false;
    }

    public int GetHashCode(DateTime? obj)
    {
        if (!obj.HasValue)
        {
            return -1;
        }
        // Даты ближе секунды друг к другу равны, даже если между ними граница секунды, поэтому хэш у всех дат один
        return 0;
    }

    private DateTime ToLocalTime(DateTime x)
    {
        return x.AddMilliseconds(-x.Millisecond);
    }
}
