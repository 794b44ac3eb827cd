/*
 * MissingValueException, InvalidNumberException and InvalidTextException implement this
 * member-less marker.
 */
namespace DradaRex.Utils.Trivial
{
    interface IFallbackProcedure
    {
    }
}
