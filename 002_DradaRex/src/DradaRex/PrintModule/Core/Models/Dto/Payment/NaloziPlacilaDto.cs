namespace DradaRex.PrintModule.Core.Models.Dto.Payment
{
    public class NaloziPlacilaDto : PaymentTransactionRequestDto
    {

    }
}
