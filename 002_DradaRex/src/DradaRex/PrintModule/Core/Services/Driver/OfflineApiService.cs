using DradaRex.ServiceContracts.App.AcceptOfflineOrders;
using OkAnswer = DradaRex.ServiceContracts.App.AcceptOfflineOrders.GetCurrentShiftInfo_Ok_Value;

namespace DradaRex.PrintModule.Core.Services.Driver
{
    internal class OfflineApiService
    {
        private readonly DriverService _driver;
        public OfflineApiService( DriverService driver )
        {
            _driver = driver;
        }

        public OkAnswer GetCurrentShiftInfo( GetCurrentShiftInfo_Request _ ) { return _driver.GetCurrentShiftInfo(); }
    }
}
