using DradaRex.Resources;

namespace DradaRex.PrintModule.Core
{
    internal class ExceptionWithType : TypedExceptionBase, ILocalizedException
    {
        public ExceptionWithType(string s, object obj) : base(s, obj)
        {
        }

        public ExceptionWithType(string s) : this(s, null)
        {
        }
    }
}
