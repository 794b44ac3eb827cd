using DradaRex.PrintModule.Devices.Shtrih.Structs;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>ФР для перехватчиков POS-программ (<see cref="Implementation.POSInterceptors.POSInterceptor"/>): буфер команд и чека</summary>
    internal partial class ShtrihDevice : CoreDeviceBase<ShtrihModel>
    {
        private DbBuffer _dbBuffer;

        public DbBuffer DbBuffer
        {
            get { return _dbBuffer ?? (_dbBuffer = new DbBuffer(this)); }
        }
    }
}
