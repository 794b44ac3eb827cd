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

        internal static void Run(Action action)
        {
            if (!isProcessing)
            {
                action();
                return;
            }
            pendingActions.Add(action);
        }

        internal static void Run(Action action, Action onCompleted)
        {
            pendingActions.Add(action);
            if (!isProcessing)
            {
                isProcessing = true;
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        while (nmdmji.owaynj(pendingActions))
                        {
                            Action[] array = pendingActions.ToArray();
                            foreach (Action pending in array)
                            {
                                pending();
                            }
                            pendingActions.RemoveRange(0, array.Length);
                        }
                    }
                    catch (Exception)
                    {
                        pendingActions.Clear();
                    }
                    onCompleted();
                    isProcessing = false;
                });
            }
        }
    }
}
