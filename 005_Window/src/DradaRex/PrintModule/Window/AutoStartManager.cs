using System;
using System.Diagnostics;
using System.Security.Principal;
using Microsoft.Win32;

namespace DradaRex.PrintModule.Window
{
    partial class AutoStartManager
    {

        public void EnableAutoStart()
        {
            string appPath = GetExecutablePath();

            WriteAutoStartValue(Program.RegName, appPath);
        }

        public void DisableAutoStart()
        {
            RemoveAutoStartValue(Program.RegName);
        }

        private void WriteAutoStartValue(string name, string appPath)
        {
            OpenRunKey().SetValue(name, appPath);
        }

        private void RemoveAutoStartValue(string name)
        {
            var appKey = OpenRunKey();

            if (NullOrEmptyExtensions.HasContent(appKey.GetValue(name)))
                appKey.DeleteValue(name);
        }

        private RegistryKey OpenRunKey()
        {
            RegistryKey baseKey;
            if (IsAdministrator())
                baseKey = Registry.LocalMachine;
            else
                baseKey = Registry.CurrentUser;

            var keyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";

            try
            {
                var key = baseKey.OpenSubKey(keyPath, true);

                if (key == null)
                    key = baseKey.CreateSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);

                return key;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Ошибка установки автозапуска", ex);
            }
        }

        public static bool IsAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string GetExecutablePath()
        {
            return Process.GetCurrentProcess().MainModule.FileName;
        }
    }
}
