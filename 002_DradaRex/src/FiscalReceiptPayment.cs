/// <summary>Оплата чека видом оплаты ФР (1 — наличные, 2–4 — по настройке кассы)</summary>
internal class FiscalReceiptPayment
{
    public dyfmem PaymentType { get; set; }

    public decimal Sum { get; set; }
}
