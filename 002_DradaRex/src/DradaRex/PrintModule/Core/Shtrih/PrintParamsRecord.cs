namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class PrintParamsRecord : ShtrihRecord
    {
        public PrintParamsRecord()
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new dyfmfb(this, number));
            }
        }
    }
}
