/*
 * Reads the version of the assembly that contains OfflineChecksSender through reflection, each
 * time CurrentVersion is read.
 */
using System.Reflection;

namespace DradaRex.PrintModule.Core
{
    internal partial class OfflineChecksSender
    {
        /// <summary>Версия модуля печати, которой подписан пакет</summary>
        private static class Version
        {
            public static System.Version CurrentVersion
            {
                get { return typeof(OfflineChecksSender).Assembly.GetName().Version; }
            }
        }
    }
}
