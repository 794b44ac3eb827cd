/// <summary>
/// Налог строки чека: ставка (Tax), сумма строки с налогом (TotalItemSum, она же siaibs), сумма налога (siaibr)
/// и доля налога, которую снимает скидка или наценка на чек (siaibt).
/// </summary>
internal class ReceiptLineTax
{
    public FnTag Tax { get; set; }

    public decimal TotalItemSum { get; set; }

    public decimal siaibs
    {
        get { return TotalItemSum; }
        set { TotalItemSum = value; }
    }

    public decimal siaibr { get; set; }

    public decimal siaibt { get; set; }
}
