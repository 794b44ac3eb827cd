using System;
using System.Reflection;

namespace DradaRex.Utils.UI.PropertyGrid
{
    internal static class Safe
    {
        internal static bool Type<TTypeTarget>(this Type type)
        {
            return (type.Type(typeof(TTypeTarget)));
        }

        internal static bool Type(this Type thisType, Type type)
        {
            return (type.IsAssignableFrom(thisType));
        }

        internal static TInstance Instance<TInstance>(this Type type, params object[] arguments)
        {
            return ((TInstance)Activator.CreateInstance(type, arguments));
        }

        internal static TInstance Instance<TInstance>(params object[] arguments)
        {
            return ((TInstance)Activator.CreateInstance(typeof(TInstance), arguments));
        }
    }
}
