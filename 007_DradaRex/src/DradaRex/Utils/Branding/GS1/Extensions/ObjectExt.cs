using System;
// ReSharper disable RedundantUsingDirective

// ReSharper disable once CheckNamespace
namespace DradaRex.Utils.Branding.GS1.Extensions {
    /// <summary />
    static class ObjectExt {

        /// <summary />
        public static bool Is(this object target, Type type) {
            return (type != null) && type.IsInstanceOfType(target);
        }

        /// <summary />
        public static bool IsNot(this object target, Type type) {
            return !target.Is(type);
        }

        /// <summary />
        public static bool Is<TResult>(this object target) {
            return target.Is(typeof (TResult));
        }

        /// <summary />
        public static bool IsNot<TResult>(this object target) {
            return target.IsNot(typeof (TResult));
        }

        /// <summary />
        public static TResult To<TResult>(this object target) {
            var type = typeof (TResult);

            if (type.IsEnum) {
                return (TResult) Enum.ToObject(typeof (TResult), target);
            }

            return (TResult) Convert.ChangeType(target, type);
        }

        /// <summary />
        public static string GetTypeName(this object target) {
            return target == null
                 ? "NULL"
                 : target.GetType().Name;
        }

        /// <summary />
        public static string Dump(this object target, string format = "'{0}'", string nullstring = null) {
            return target.IsNotNullOrEmpty()
                 ? string.Format(format, target)
                 : nullstring;
        }

    }

}
