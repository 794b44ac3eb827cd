namespace DradaRex.PrintModule.Core.Models.Dto.Payment
{
    public class VrniPlacilaDto : PaymentTransactionRequestDto
    {
        public int LFOriginalRefNo { get; set; }
    }
}
