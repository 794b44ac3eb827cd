namespace DradaRex.PrintModule.Core.Models.Dto.Payment
{
    public class PaymentTransactionRequestDto
    {
        public string LFPacsCurrencyCode { get; set; }
        public string LFTPOSDescription { get; set; }
        public int LFRefNoInt { get; set; }
    }

}
