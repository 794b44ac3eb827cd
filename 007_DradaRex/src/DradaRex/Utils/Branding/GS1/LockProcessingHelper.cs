using System;
using System.Threading;

namespace DradaRex.Utils.Branding.GS1 {

    /// <summary />
    static class LockProcessingHelper {

        /// <summary />
        public static T Read<T>(this ReaderWriterLockSlim instance, Func<ReaderWriterLockSlim, T> action) {
            instance.EnterReadLock();
            try {
                return action(instance);
            }
            finally {
                instance.ExitReadLock();
            }
        }

        /// <summary />
        public static void Read(this ReaderWriterLockSlim instance, Action<ReaderWriterLockSlim> action) {
            instance.Read(x => {
                action(x);
                return default(object);
            });
        }

        /// <summary />
        public static T Write<T>(this ReaderWriterLockSlim instance, Func<ReaderWriterLockSlim, T> action) {
            instance.EnterWriteLock();
            try {
                return action(instance);
            }
            finally {
                instance.ExitWriteLock();
            }
        }

        /// <summary />
        public static void Write(this ReaderWriterLockSlim instance, Action<ReaderWriterLockSlim> action) {
            instance.Write(x => {
                action(x);
                return default(object);
            });
        }

    }

}
