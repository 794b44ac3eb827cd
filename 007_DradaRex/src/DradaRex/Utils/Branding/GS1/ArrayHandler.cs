using System;
using System.Linq;

namespace DradaRex.Utils.Branding.GS1 {

    static class ArrayHandler {

        public static object[][] ForEach<TResult>(this object[][] instance, Func<TResult, TResult> function) where TResult : class {
            for (var i = 0; i < instance.Length; i++) {
                for (var j = 0; j < instance[i].Length; j++) {
                    var element = instance[i][j] as TResult;

                    if (element != null) {
                        instance[i][j] = function(element);
                    }
                }
            }

            return instance;
        }

        public static TResult[] Partial<TResult>(this TResult[] instance, int start, int count) {
            return instance.Skip(start).Take(count).ToArray();
        }

        public static TResult[] Fill<TResult>(this TResult[] instance, TResult value) {
            for (var i = 0; i < instance.Length; ++i) {
                instance[i] = value;
            }

            return instance;
        }

    }

}
