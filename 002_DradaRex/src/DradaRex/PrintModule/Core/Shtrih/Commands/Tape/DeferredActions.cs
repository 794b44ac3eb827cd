/*
 * Runs tape-side work either at once or through one shared background queue. The one-argument Run
 * executes its action on the caller's thread unless a drain loop is active, in which case the
 * action is appended to the static list. The two-argument Run always enqueues and starts a
 * thread-pool loop only if none is running. The loop empties the list in snapshot batches and then
 * calls the completion callback. All three fields are static, so every caller shares one queue and
 * one flag under syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Tape
{
    internal class DeferredActions
    {
        private static List<Action> pendingActions = new List<Action>();

        private static bool isProcessing;

        private static readonly object syncRoot = new object();

        internal static void Run(Action action)
        {
            lock (syncRoot)
            {
                // Checked under the lock, so an action queued here is picked up by the running
                // loop before it clears the flag.
                if (isProcessing)
                {
                    pendingActions.Add(action);
                    return;
                }
            }
            // Runs outside the lock, on the caller's thread, because no loop is active.
            action();
        }

        internal static void Run(Action action, Action onCompleted)
        {
            bool start;
            lock (syncRoot)
            {
                pendingActions.Add(action);
                // Only the call that flips the flag from false starts a loop. A caller arriving
                // while a loop runs just adds its action, and its onCompleted is never invoked.
                start = !isProcessing;
                isProcessing = true;
            }
            if (start)
            {
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        while (true)
                        {
                            Action[] array;
                            lock (syncRoot)
                            {
                                if (!NullOrEmptyExtensions.HasContent(pendingActions))
                                {
                                    isProcessing = false;
                                    break;
                                }
                                // Takes a snapshot so the actions run without holding the lock.
                                // Actions added meanwhile stay behind the snapshot for the next
                                // pass.
                                array = pendingActions.ToArray();
                            }
                            foreach (Action pending in array)
                            {
                                pending();
                            }
                            lock (syncRoot)
                            {
                                // Removes exactly the snapshot's count from the front. With 3
                                // actions run and 2 added during the run, the 2 new ones remain.
                                pendingActions.RemoveRange(0, array.Length);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // An exception from any action discards every queued action and resets the
                        // flag, so a later two-argument call can start a fresh loop.
                        lock (syncRoot)
                        {
                            pendingActions.Clear();
                            isProcessing = false;
                        }
                    }
                    // Reached after both a normal drain and a caught exception, on the pool
                    // thread.
                    onCompleted();
                });
            }
        }
    }
}
