namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class PrintCheckRecord : ShtrihRecord
    {
        public PrintCheckRecord()
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new dyfmfa(this, number));
            }
        }
    }
}
