namespace DradaRex.PrintModule.DAL.Discount
{
    /// <summary>Итог операций одного вида: число и сумма</summary>
    internal class OperationSummary
    {
        public int Count { get; set; }

        public decimal Amount { get; set; }
    }
}
