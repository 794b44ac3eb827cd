using System.Diagnostics;
using System.IO;
using System.Reflection;

using Newtonsoft.Json;

using DradaRex.Resources.Constants;
using DradaRex.Resources.Customize;
using DradaRex.Utils;
using DradaRex.Utils.Api;
using DradaRex.Utils.Config;
using DradaRex.Utils.Trivial;

namespace DradaRex.Utils.Config
{
    static class Environments
    {
        readonly static string ApplicationName = string.Empty;
        readonly static FileVersionInfo EntryAssemblyVersionInfo =
            FileVersionInfo.GetVersionInfo((Assembly.GetEntryAssembly() ?? typeof(Environments).Assembly).Location);

        readonly static IImplementation Implement = null;

        static Environments()
        {
            Implement = new DradaRex.Utils.Extensions.Extend();
        }
        internal static string RootDirectoryPath { get { return Path.Combine(Implement.ExtractDataDirectoryPath(), CompanyName, ProductName); } }
        internal static string ProductDirectoryPath { get { return Path.Combine(RootDirectoryPath, ProductVersion); } }
        internal static string ProductVersion { get { return EntryAssemblyVersionInfo.ProductVersion; } }
        internal static string CompanyName { get { return EntryAssemblyVersionInfo.CompanyName.Replace(Environment.EmSpace, Environment.Space); } }
        internal static string ProductName { get { return EntryAssemblyVersionInfo.ProductName.Replace(Environment.EmSpace, Environment.Space); } }
        internal static string BinDirectoryPath { get { return System.AppDomain.CurrentDomain.BaseDirectory; } }

        internal static void MakeDirectoryEvenIfNotExist(string directoryPath)
        {
            if (Directory.Exists(directoryPath))
            {
                return;
            }
            Directory.CreateDirectory(directoryPath);
            IoHelper.SetDirectorySecurity(directoryPath);
        }

        internal static string PrefixDirectoryPath(string path)
        {
            return path + CharHolder.Dot + ProductVersion;
        }

        internal static string GetApplicationName()
        {
            return ApplicationName;
        }
    }
}
