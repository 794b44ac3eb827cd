using DradaRex.PrintModule.Core.Shtrih.Models;
using DradaRex.PrintModule.Core.Shtrih.Interceptors;

namespace DradaRex.PrintModule.Core.Shtrih.Drivers
{
    /// <summary>ФР, команды которого печатают чек POS-программы</summary>
    internal class DriverContext
    {
        public DriverContext(ShtrihDevice device)
        {
            Device = device;
        }

        public ShtrihDevice Device { get; private set; }
    }

    /// <summary>
    /// Перехватчик печати чека, который ничего не меняет в командах ФР
    /// </summary>
    internal class DefaultCheckPrintInterceptor : Interceptor
    {
        public DefaultCheckPrintInterceptor(DriverContext driverContext)
        {
            DriverContext = driverContext;
        }

        public DriverContext DriverContext { get; private set; }

        public override void Intercept(ShtrihCommand command)
        {
        }
    }
}
