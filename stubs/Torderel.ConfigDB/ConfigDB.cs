// Replacement of the configuration database Torderel.ConfigDB: the installed components (from the data file
// Torderel.ConfigDB.Components.xml beside this assembly) and the entry point ConfigDBApplication.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torderel.ConfigDB.Registry;

namespace Torderel.ConfigDB
{
    public enum ConfigKeySection { ScopeUser }

    public class ConfigException : Exception
    {
        public ConfigException(string message) : base(message) { }
    }

    public interface IConfigDBManager
    {
        IConfigDB ConfigDB { get; }
        IConfigRegistry Registry { get; }
    }

    public interface IConfigDB
    {
        IConfigComponent GetComponent(string componentId);
        IConfigPackage GetPackage(string packageId);
    }

    public interface IConfigPackage
    {
        IEnumerable<IConfigComponent> GetComponentsInPackage();
    }

    public interface IConfigComponent
    {
        string ComponentId { get; }
        string ProductName { get; }
        string ProductVersion { get; }
        string ProductNameWithVersion { get; }
        string CompVersion { get; }
        string MainVersion { get; }
        string BuildNumber { get; }
        string CopyrightYear { get; }
        string InstallDate { get; }
        string ProgPath { get; }
        string ConfigPath { get; }
        string LogPath { get; }
        string DataPath { get; }
        bool IsSuccessfullyInstalled();
        IConfigKey GetAppSectionCurrentUser(ConfigKeySection section);
        // The per-user key/value set below the user section (subKey "" = the section itself), values as text.
        Dictionary<string, string> GetDetailInfo(string subKey);
        // Writes the given values; an entry whose text is unchanged keeps its stored type (e.g. a uint).
        void SetDetailInfo(string subKey, IDictionary<string, string> values);
    }

    public sealed class ConfigDBApplication
    {
        public void Run(Action<IConfigDBManager> action)
        {
            action(new ConfigDBManager());
        }
    }

    internal sealed class ConfigDBManager : IConfigDBManager, IConfigDB
    {
        // The application folder: where this assembly, the programs, the templates and service/ lie.
        internal static readonly string AppFolder = Path.GetDirectoryName(typeof(ConfigDBManager).Assembly.Location);
        private static XElement components;

        public IConfigDB ConfigDB => this;
        public IConfigRegistry Registry { get; } = new ConfigRegistry();

        private static XElement Components =>
            components ?? (components = XElement.Load(Path.Combine(AppFolder, "Torderel.ConfigDB.Components.xml")));

        public IConfigComponent GetComponent(string componentId)
        {
            // An id the data file does not know is a component that is not installed here.
            XElement data = Components.Elements("Component").FirstOrDefault(c => (string)c.Attribute("Id") == componentId);
            return new ConfigComponent(componentId, data ?? new XElement("Component"));
        }

        public IConfigPackage GetPackage(string packageId)
        {
            XElement package = Components.Elements("Package").FirstOrDefault(p => (string)p.Attribute("Id") == packageId);
            if (package == null)
            {
                throw new ConfigException("Unbekanntes Paket " + packageId);
            }
            return new ConfigPackage(this, package);
        }

        private sealed class ConfigPackage : IConfigPackage
        {
            private readonly ConfigDBManager db;
            private readonly XElement package;

            public ConfigPackage(ConfigDBManager db, XElement package) { this.db = db; this.package = package; }

            public IEnumerable<IConfigComponent> GetComponentsInPackage() =>
                ((string)package.Attribute("Components")).Split(' ').Select(db.GetComponent);
        }
    }

    internal sealed class ConfigComponent : IConfigComponent
    {
        private readonly XElement data;

        public ConfigComponent(string componentId, XElement data) { ComponentId = componentId; this.data = data; }

        public string ComponentId { get; }
        public string ProductName => Attr("ProductName");
        public string ProductVersion => Attr("ProductVersion");
        public string ProductNameWithVersion => $"{ProductName} {ProductVersion}";
        public string CompVersion => Attr("CompVersion");
        public string MainVersion => Attr("MainVersion");
        public string BuildNumber => Attr("BuildNumber");
        public string CopyrightYear => Attr("CopyrightYear");
        public string ProgPath => ConfigDBManager.AppFolder;
        public string ConfigPath => StoreFolder("Config");
        public string LogPath => StoreFolder("Log");
        public string DataPath => StoreFolder("Daten");

        // The component's program file, relative to the application folder; it is installed when that file is there.
        private string ProgramFile => Path.Combine(ProgPath, Attr("File") ?? "-");

        public bool IsSuccessfullyInstalled() => File.Exists(ProgramFile);

        public string InstallDate => IsSuccessfullyInstalled() ? File.GetLastWriteTime(ProgramFile).ToShortDateString() : "";

        public IConfigKey GetAppSectionCurrentUser(ConfigKeySection section) => new StoreKey(ComponentId, "");

        public Dictionary<string, string> GetDetailInfo(string subKey) =>
            ConfigStore.Read(root => ConfigStore.FindKey(root, ComponentId, subKey, false)?.Elements("Entry")
                .ToDictionary(e => (string)e.Attribute("Name"), e => e.Value) ?? new Dictionary<string, string>());

        public void SetDetailInfo(string subKey, IDictionary<string, string> values)
        {
            var key = new StoreKey(ComponentId, subKey);
            foreach (KeyValuePair<string, string> value in values)
            {
                IConfigEntry entry = key.GetEntry(value.Key);
                if (entry.Value?.ToString() != value.Value)
                {
                    entry.Value = value.Value;
                }
            }
        }

        private string Attr(string name) => (string)data.Attribute(name);

        private string StoreFolder(string kind)
        {
            string folder = Path.Combine(ConfigStore.Folder, kind, ComponentId);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
