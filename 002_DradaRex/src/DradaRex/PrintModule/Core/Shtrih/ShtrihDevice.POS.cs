using DradaRex.PrintModule.Devices.Shtrih.Structs;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>ФР для перехватчиков POS-программ (<see cref="Implementation.POSInterceptors.POSInterceptor"/>, <see cref="ShtrihInterceptorBase"/>): буфер команд и чека, контекст</summary>
    internal partial class ShtrihDevice : CoreDeviceBase<ShtrihModel>, ShtrihGateController
    {
        private DbBuffer _dbBuffer;
        private ShtrihContext _shtrihContext;

        public DbBuffer DbBuffer
        {
            get { return _dbBuffer ?? (_dbBuffer = new DbBuffer(this)); }
        }

        /// <summary>Контекст перехватчиков ФР «Штрих» (<see cref="ShtrihInterceptorBase"/>)</summary>
        public ShtrihContext ShtrihContext
        {
            get { return _shtrihContext ?? (_shtrihContext = new ShtrihContext(this, () => CashboxPrinter)); }
        }
    }
}
