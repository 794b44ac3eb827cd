namespace DradaRex.PrintModule.Core.Shtrih.Interceptors {
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Перехватчик слоя совместимости
    /// </summary>
    [Interceptor(InterceptorType.Adk)]
    class Adk : Defailt
    {
        #region Constructor
        public Adk(ShtrihDevice device)
            : base(device)
        {

        }
        #endregion
    }
}
