namespace DradaRex.PrintModule.Core.Shtrih
{
    internal class GenDataRecord : ShtrihRecord
    {
        public GenDataRecord()
        {
            for (byte number = 1; number <= 1; ++number)
            {
                RowsByNumber.Add(number, new dyfmey(this, number));
            }
        }
    }
}
