/*
 * Widens a directory's access rights on Windows by granting the Everyone group full control,
 * inherited by subfolders and files; on other platforms the method returns without changing
 * anything.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace DradaRex.Utils.Api
{
    static class IoHelper
    {
        /// <summary>Открывает созданный каталог всем пользователям (в Windows; в Unix права остаются как есть).</summary>
        internal static void SetDirectorySecurity(string directoryPath)
        {
            // Win32NT covers the Windows NT family; the access-control calls below are available
            // only on Windows.
            if (System.Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            var info = new DirectoryInfo(directoryPath);
            var security = info.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None, AccessControlType.Allow));
            info.SetAccessControl(security);
        }
    }
}
