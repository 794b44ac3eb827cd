using System;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Значение, которое вычисляется заново, когда старше срока (мс), или один раз; двойня TimedCachedValue</summary>
    internal class CachedValue<T> : TimedCachedValue<T>, IDisposable
    {
        /// <summary>Значение, вычисляемое один раз при первом чтении</summary>
        public CachedValue(Func<T> factory)
            : base(double.PositiveInfinity, factory, false)
        {
        }

        public CachedValue(double lifetime, Func<T> factory, bool computeNow)
            : base(lifetime, factory, computeNow)
        {
        }

        public T Value
        {
            get { return FreshValue; }
        }

        /// <summary>Освобождает значение, если оно вычислялось</summary>
        public void Dispose()
        {
            if (IsComputed && Value is IDisposable disposable)
                disposable.Dispose();
        }
    }
}

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Значение, вычисляемое один раз при первом чтении и освобождаемое с ним (двойня CachedValue)</summary>
    internal class CPublisher<T> : CachedValue<T>
    {
        public CPublisher(Func<T> factory)
            : base(factory)
        {
        }
    }

    /// <summary>Значение, создаваемое при первом чтении</summary>
    internal class CLazyPublisher<T> : CPublisher<T>
    {
        public CLazyPublisher(Func<T> factory)
            : base(factory)
        {
        }
    }
}

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Состояние устройства, перечитываемое не чаще срока (мс) (двойня CachedValue)</summary>
    internal class Cache<T> : CachedValue<T>
    {
        public Cache(double lifetime, Func<T> factory, bool computeNow)
            : base(lifetime, factory, computeNow)
        {
        }
    }
}
