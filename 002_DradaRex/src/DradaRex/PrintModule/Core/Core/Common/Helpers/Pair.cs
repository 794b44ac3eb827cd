/*
 * A holder of two values of any types, set in the constructor and read-only from outside.
 */
namespace DradaRex.PrintModule.Core.Core.Common.Helpers
{
    /// <summary>
    /// Пара значений.
    /// </summary>
    internal class Pair<T1, T2>
    {
        public Pair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; private set; }

        public T2 Second { get; private set; }
    }
}
