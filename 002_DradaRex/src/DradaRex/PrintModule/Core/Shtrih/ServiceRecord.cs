namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class ServiceRecord : ShtrihRecord
    {
        public ServiceRecord()
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new dyfmfc(this, number));
            }
        }
    }
}
