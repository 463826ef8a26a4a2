// Stand-in for BepInEx: plug-in attributes, the chainloader's plug-in table, and config files that the user edits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;

namespace BepInEx
{
    public static class Paths
    {
        public static string ConfigPath;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID, Name, Version;

        public BepInPlugin(string GUID, string Name, string Version) { this.GUID = GUID; this.Name = Name; this.Version = Version; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency = 1, SoftDependency = 2 }

        public string DependencyGUID;
        public DependencyFlags Flags;

        public BepInDependency(string DependencyGUID, DependencyFlags Flags = DependencyFlags.HardDependency) { this.DependencyGUID = DependencyGUID; this.Flags = Flags; }
    }

    public class PluginInfo { }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        public ConfigFile Config { get; }

        protected BaseUnityPlugin()
        {
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg"), true);
        }
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        public static readonly Dictionary<string, PluginInfo> PluginInfos = new Dictionary<string, PluginInfo>();
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>
    {
        public T Value;
    }

    public class ConfigFile
    {
        readonly string configFilePath;
        readonly Dictionary<(string, string), string> fileValues = new Dictionary<(string, string), string>();
        readonly List<(string section, string key, string description, Func<object> value)> entries = new List<(string, string, string, Func<object>)>();

        /// <summary>
        /// saveOnInit is ignored, and the file is written only from Bind; BepInEx writes a missing
        /// file at once when saveOnInit is true.
        /// </summary>
        public ConfigFile(string configPath, bool saveOnInit)
        {
            configFilePath = configPath;
            string section = "";
            foreach (string line in File.Exists(configPath) ? File.ReadAllLines(configPath) : new string[0])
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    section = text.Substring(1, text.Length - 2);
                }
                else if (!text.StartsWith("#") && text.Contains("="))
                {
                    fileValues[(section, text.Substring(0, text.IndexOf('=')).Trim())] = text.Substring(text.IndexOf('=') + 1).Trim();
                }
            }
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            // A value that cannot be converted throws here, whereas BepInEx logs a warning and
            // keeps the default.
            ConfigEntry<T> entry = new ConfigEntry<T> { Value = fileValues.TryGetValue((section, key), out string text) ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture) : defaultValue };
            entries.Add((section, key, description, () => entry.Value));
            Save();
            return entry;
        }

        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(configFilePath));
            // Keys read from the file but never bound are dropped on save; BepInEx writes them
            // back.
            File.WriteAllLines(configFilePath, entries.GroupBy(entry => entry.section).SelectMany(group =>
                new[] { "[" + group.Key + "]", "" }.Concat(group.SelectMany(entry => new[] { "## " + entry.description, entry.key + " = " + Convert.ToString(entry.value(), CultureInfo.InvariantCulture), "" }))));
        }
    }
}
