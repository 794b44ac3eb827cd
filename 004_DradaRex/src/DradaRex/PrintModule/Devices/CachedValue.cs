using System;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Значение, которое вычисляется заново, когда старше срока (мс); читаемая двойня nmdmkk</summary>
    internal class CachedValue<T> : nmdmkk<T>
    {
        public CachedValue(double lifetime, Func<T> factory, bool computeNow)
            : base(lifetime, factory, computeNow)
        {
        }

        public T Value
        {
            get { return tgrgyx; }
        }
    }
}
