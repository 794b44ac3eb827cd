/*
 * Extension form of Util.IsNullOrEmpty, callable on any object, returning its result unchanged.
 */
namespace DradaRex.Site.Areas.Admin.Utils
{
    internal static class EmptyExt
    {
        internal static bool IsNullOrEmpty(this object target)
        {
            return DradaRex.Utils.Util.IsNullOrEmpty(target);
        }
    }
}
