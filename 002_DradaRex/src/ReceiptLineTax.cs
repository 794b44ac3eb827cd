/// <summary>
/// Налог строки чека: ставка (Tax), сумма строки с налогом (TotalItemSum, она же ItemSumWithTax), сумма налога (LineTaxSum)
/// и доля налога, которую снимает скидка или наценка на чек (ReceiptModifierTaxShare).
/// </summary>
internal class ReceiptLineTax
{
    public FnTag Tax { get; set; }

    public decimal TotalItemSum { get; set; }

    public decimal ItemSumWithTax
    {
        get { return TotalItemSum; }
        set { TotalItemSum = value; }
    }

    public decimal LineTaxSum { get; set; }

    public decimal ReceiptModifierTaxShare { get; set; }
}
