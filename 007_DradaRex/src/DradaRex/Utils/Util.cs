using System;
using System.Collections;
using System.Collections.Generic;
using DradaRex.Resources;

// ReSharper disable once CheckNamespace
namespace DradaRex.Utils {
    /// <summary />
    internal static class Util {

        #region Nullable

        /// <summary />
        public static bool IsNull(this object target) {
            return target == null;
        }

        /// <summary />
        public static bool IsNotNull(this object target) {
            return !IsNull(target);
        }

        /// <summary />
        public static bool IsEmpty(this object target) {
            return IsNullOrEmpty(target);
        }

        /// <summary />
        public static bool IsNotEmpty(this object target) {
            return IsNotNullOrEmpty(target);
        }

        #endregion

        #region Empty

        /// <summary />
        public static bool IsNullOrEmpty(this object target) {
            var str = target as string;

            if (str != null) {
                return IsNullOrEmpty(str);
            }

            var collection = target as IEnumerable;
            if (collection != null) {
                return collection.IsNullOrEmpty();
            }

            return target == null;
        }

        /// <summary />
        public static bool IsNullOrEmpty(this string target) {
            return string.IsNullOrEmpty(target);
        }

        /// <summary />
        public static bool IsNullOrEmpty(this IEnumerable target) {
            return target == null || EnumerableExt.IsEmpty(target);
        }

        /// <summary />
        public static bool IsNotNullOrEmpty(this object target) {
            return !IsNullOrEmpty(target);
        }

        #endregion

    }

}
