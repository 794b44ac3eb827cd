namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class CalcReportRecord : ShtrihRecord
    {
        public CalcReportRecord()
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new CalcReportRow(this, number));
            }
        }
    }
}
