using DradaRex.PrintModule.Core.Shtrih.Drivers;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    [InterceptorAttribute(DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.ObveLin)]
    class ObveLinCheckPrintInterceptor : DefaultCheckPrintInterceptor
    {
        public ObveLinCheckPrintInterceptor(DriverContext driverContext) : base(driverContext) { }
    }
}
