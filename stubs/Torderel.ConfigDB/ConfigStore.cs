// Replacement of the configuration database Torderel.ConfigDB: the per-user keys and entries, kept in one XML
// file ConfigDB.xml in the store folder ($TORDEREL_CONFIGDB, else <ApplicationData>/Torderel/ConfigDB).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Torderel.ConfigDB
{
    public interface IConfigKey
    {
        string KeyPath { get; }
        string Value { get; set; }
        bool ExistsKey(string path);
        IConfigKey GetKey(string path);
        bool ExistsEntry(string name);
        IConfigEntry GetEntry(string name);
        IEnumerable<IConfigEntry> GetEntries();
        void RemoveEntry(string name);
    }

    public interface IConfigEntry
    {
        string Name { get; }
        object Value { get; set; }
    }

    internal static class ConfigStore
    {
        public static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("TORDEREL_CONFIGDB");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torderel", "ConfigDB");
                }
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private static string FileName => Path.Combine(Folder, "ConfigDB.xml");

        // Every access reads the file afresh and every change writes it at once, so the programs and the
        // add-in that share the store see each other's changes.
        public static T Read<T>(Func<XElement, T> read)
        {
            lock (typeof(ConfigStore))
            {
                return read(Load());
            }
        }

        public static void Write(Action<XElement> write)
        {
            lock (typeof(ConfigStore))
            {
                XElement root = Load();
                write(root);
                string temp = FileName + ".tmp";
                root.Save(temp, SaveOptions.DisableFormatting);
                if (File.Exists(FileName))
                {
                    File.Replace(temp, FileName, null);
                }
                else
                {
                    File.Move(temp, FileName);
                }
            }
        }

        private static XElement Load() => File.Exists(FileName) ? XElement.Load(FileName, LoadOptions.PreserveWhitespace) : new XElement("ConfigDB");

        // The element of a key: <Component Id=..> below the root, then one <Key Name=..> per path part.
        public static XElement FindKey(XElement root, string componentId, string keyPath, bool create)
        {
            XElement key = Child(root, "Component", "Id", componentId, create);
            foreach (string part in keyPath.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                key = key == null ? null : Child(key, "Key", "Name", part, create);
            }
            return key;
        }

        public static XElement Child(XElement parent, string element, string attribute, string name, bool create)
        {
            XElement child = parent.Elements(element).FirstOrDefault(e => string.Equals((string)e.Attribute(attribute), name, StringComparison.OrdinalIgnoreCase));
            if (child == null && create)
            {
                parent.Add(child = new XElement(element, new XAttribute(attribute, name)));
            }
            return child;
        }
    }

    internal sealed class StoreKey : IConfigKey
    {
        private readonly string componentId;

        public StoreKey(string componentId, string keyPath) { this.componentId = componentId; KeyPath = keyPath; }

        public string KeyPath { get; }

        public string Value
        {
            get => ConfigStore.Read(root => (string)ConfigStore.FindKey(root, componentId, KeyPath, false)?.Attribute("Value"));
            set => ConfigStore.Write(root => ConfigStore.FindKey(root, componentId, KeyPath, true).SetAttributeValue("Value", value));
        }

        public bool ExistsKey(string path) => ConfigStore.Read(root => ConfigStore.FindKey(root, componentId, Combine(path), false) != null);

        public IConfigKey GetKey(string path) => new StoreKey(componentId, Combine(path));

        public bool ExistsEntry(string name) => ConfigStore.Read(root => EntryOf(root, name, false) != null);

        public IConfigEntry GetEntry(string name) => new StoreEntry(this, name);

        public IEnumerable<IConfigEntry> GetEntries() =>
            ConfigStore.Read(root => ConfigStore.FindKey(root, componentId, KeyPath, false)?.Elements("Entry")
                .Select(e => (IConfigEntry)new StoreEntry(this, (string)e.Attribute("Name"))).ToList() ?? new List<IConfigEntry>());

        public void RemoveEntry(string name) => ConfigStore.Write(root => EntryOf(root, name, false)?.Remove());

        internal XElement EntryOf(XElement root, string name, bool create)
        {
            XElement key = ConfigStore.FindKey(root, componentId, KeyPath, create);
            return key == null ? null : ConfigStore.Child(key, "Entry", "Name", name, create);
        }

        private string Combine(string path) => KeyPath.Length == 0 ? path : KeyPath + "\\" + path;
    }

    internal sealed class StoreEntry : IConfigEntry
    {
        private readonly StoreKey key;

        public StoreEntry(StoreKey key, string name) { this.key = key; Name = name; }

        public string Name { get; }

        // Text, uint and int are kept with their type, so a uint written is read back as a uint.
        public object Value
        {
            get => ConfigStore.Read(root =>
            {
                XElement entry = key.EntryOf(root, Name, false);
                switch ((string)entry?.Attribute("Type"))
                {
                    case null: return null;
                    case "UInt32": return (object)uint.Parse(entry.Value);
                    case "Int32": return int.Parse(entry.Value);
                    default: return entry.Value;
                }
            });
            set => ConfigStore.Write(root =>
            {
                XElement entry = key.EntryOf(root, Name, true);
                entry.SetAttributeValue("Type", value is uint || value is int ? value.GetType().Name : "String");
                entry.Value = value?.ToString() ?? "";
            });
        }

        public override string ToString() => Value?.ToString();
    }
}
