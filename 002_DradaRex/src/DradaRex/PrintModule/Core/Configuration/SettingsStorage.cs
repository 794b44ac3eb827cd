using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DradaRex.PrintModule.Core.Configuration
{
    class SettingsStorage
    {
        private readonly string rootDirectory;
        private readonly JsonSerializerSettings serializerSettings;
        private const string SettingsFileName = "settings.json";

        public SettingsStorage()
        {
            serializerSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented
            };
            rootDirectory = DataDirectories.DataRootDirectory;
            var defaultDirectory = GetDirectory(DataDirectories.ProductVersionFolder);
            if (!Directory.Exists(defaultDirectory))
                DataDirectories.EnsureDirectoryExists(defaultDirectory);
        }

        public string GetDirectory(string name) => Path.Combine(rootDirectory, name);

        public string GetSettingsPath(string name) => Path.Combine(rootDirectory, name, dyfmpc.keptlt("ïðñòóôõö÷ßÝÛÙÛÝßáãåçÝÛÙ×ÕÓÑÝßáãåçéëíïñóõ", 62830));

        public string DefaultSettingsPath => GetSettingsPath(DataDirectories.ProductVersionFolder);

        public string GetBackupPath(string name) => Path.ChangeExtension(GetSettingsPath(name), dyfmpc.keptlt("", 61713));

        public void Save<T>(T obj)
        {
            var productName = DataDirectories.ProductVersionFolder;
            CreateBackup(productName);
            var json = JsonConvert.SerializeObject(obj, serializerSettings);
            File.WriteAllText(GetSettingsPath(DataDirectories.ProductVersionFolder), json);
            CreateBackup(DataDirectories.ProductVersionFolder);
        }

        internal T Load<T>(string productName) where T : new()
        {
            var filePath = GetSettingsPath(productName);
            if (!File.Exists(filePath) && !File.Exists(GetBackupPath(productName))) return LoadFromPreviousVersion<T>();
            return ReadFile<T>(productName);
        }

        private T ReadFile<T>(string productName) where T : new()
        {
            var filePath = GetSettingsPath(productName);
            try
            {
                return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath), serializerSettings);
            }
            catch (Exception ex)
            {
                AppLog.nwbhey(dyfmpc.keptlt("", 58079), ex);
                try
                {
                    if (TryGetBackupFile(productName))
                    {
                        return JsonConvert.DeserializeObject<T>(File.ReadAllText(GetSettingsPath(productName)), serializerSettings);
                    }
                }
                catch (Exception ex2)
                {
                    AppLog.nwbhey(dyfmpc.keptlt("", 63653), ex2);
                }
                AppLog.WriteWarning(dyfmpc.keptlt("ÿþýüûúùøß×ÕÓÑÏÍËÉÇÅÇÃÁ¿½»¹·³±¯­«©§¥£¡¥©­±µ¹½", 57470));
                return new T();
            }
        }

        void CreateBackup(string productName)
        {
            var filePath = GetSettingsPath(productName);
            if (!File.Exists(filePath)) return;

            if (new FileInfo(DefaultSettingsPath).Length == 0) return;

            var backupPath = GetBackupPath(productName);
            File.Copy(DefaultSettingsPath, backupPath, true);
        }

        bool TryGetBackupFile(string productName)
        {
            var path = GetBackupPath(productName);
            while (File.Exists(path))
            {
                File.Copy(path, GetSettingsPath(productName), true);
                return true;
            }
            return false;
        }

        public T LoadFromPreviousVersion<T>() where T : new()
        {
            var locations = GetVersions();
            if (locations.Any())
            {
                foreach (var productNameLocation in locations.OrderByDescending(i => i))
                {
                    if (File.Exists(GetSettingsPath(productNameLocation.ToString())))
                    {
                        var obj = ReadFile<T>(productNameLocation.ToString());
                        Save(obj);
                        return obj;
                    }
                }
            }
            return new T();
        }

        Version[] GetVersions()
        {
            var verions = new List<Version>();
            var roamingDirs = Directory.GetDirectories(rootDirectory);
            foreach (var dir in roamingDirs)
            {
                var productName = new DirectoryInfo(dir).Name;
                if (productName != DataDirectories.ProductVersionFolder)
                {
                    Version v;
                    if (Version.TryParse(productName, out v))
                        verions.Add(v);
                }
            }
            return verions.ToArray();
        }
    }
}
