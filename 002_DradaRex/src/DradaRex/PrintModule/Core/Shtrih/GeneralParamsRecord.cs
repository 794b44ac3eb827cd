namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class GeneralParamsRecord : ShtrihRecord
    {
        public GeneralParamsRecord()
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new GeneralParamsRow(this, number));
            }
        }
    }
}
