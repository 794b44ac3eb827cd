using DradaRex.LocalServer.DAL.Entities;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.LocalServer.Extensions
{
    public static class DbExtensions
    {
        public static CashboxInfo ToCashboxInfo(this Cashbox cashbox)
        {
            return new CashboxInfo(cashbox.UniqueNumber, cashbox.RegistrationNumber, cashbox.IdentityNumber.ToString(),
                cashbox.Address, new OfdInformation(cashbox.OfdName, cashbox.OfdHost, cashbox.OfdCode));
        }
    }
}
