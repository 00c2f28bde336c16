// Replacement of the configuration database Torderel.ConfigDB: its registry wrapper, on Microsoft.Win32.Registry
// (on Mono kept in files under the user's profile).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Torderel.ConfigDB.Registry
{
    public enum RegistrySection { ScopeCurrentUser, ScopeLocalMachine, ScopeClasses }

    public interface IConfigRegistry
    {
        IConfigKey GetKey(RegistrySection section);
    }

    internal sealed class ConfigRegistry : IConfigRegistry
    {
        public IConfigKey GetKey(RegistrySection section)
        {
            RegistryKey hive = section == RegistrySection.ScopeLocalMachine ? Microsoft.Win32.Registry.LocalMachine
                : section == RegistrySection.ScopeClasses ? Microsoft.Win32.Registry.ClassesRoot
                : Microsoft.Win32.Registry.CurrentUser;
            return new RegistryConfigKey(hive, "");
        }
    }

    // A key by path; it is opened on each use, so a key that does not exist yet can be named and written.
    internal sealed class RegistryConfigKey : IConfigKey
    {
        private readonly RegistryKey hive;

        public RegistryConfigKey(RegistryKey hive, string keyPath) { this.hive = hive; KeyPath = keyPath; }

        public string KeyPath { get; }

        public string Value
        {
            get => With(false, key => key == null
                ? throw new ConfigException($"Registry-Schlüssel {hive.Name}\\{KeyPath} nicht gefunden")
                : key.GetValue("")?.ToString());
            set => With(true, key => { key.SetValue("", value); return 0; });
        }

        public bool ExistsKey(string path) => new RegistryConfigKey(hive, Combine(path)).With(false, key => key != null);

        public IConfigKey GetKey(string path) => new RegistryConfigKey(hive, Combine(path));

        public bool ExistsEntry(string name) =>
            With(false, key => key != null && key.GetValueNames().Contains(name, StringComparer.OrdinalIgnoreCase));

        public IConfigEntry GetEntry(string name) => new RegistryConfigEntry(this, name);

        public IEnumerable<IConfigEntry> GetEntries() =>
            With(false, key => key == null ? new List<IConfigEntry>()
                : key.GetValueNames().Where(n => n.Length > 0).Select(n => (IConfigEntry)new RegistryConfigEntry(this, n)).ToList());

        public void RemoveEntry(string name) => With(true, key => { key.DeleteValue(name, false); return 0; });

        // Opens the key (created when writing; null when reading a missing key) for one action and closes it again.
        internal T With<T>(bool write, Func<RegistryKey, T> action)
        {
            if (KeyPath.Length == 0)
            {
                return action(hive);
            }
            using (RegistryKey key = write ? hive.CreateSubKey(KeyPath) : hive.OpenSubKey(KeyPath))
            {
                return action(key);
            }
        }

        private string Combine(string path) => (KeyPath + "\\" + path).Trim('\\');
    }

    internal sealed class RegistryConfigEntry : IConfigEntry
    {
        private readonly RegistryConfigKey key;

        public RegistryConfigEntry(RegistryConfigKey key, string name) { this.key = key; Name = name; }

        public string Name { get; }

        public object Value
        {
            get => key.With(false, k => k?.GetValue(Name));
            set => key.With(true, k => { k.SetValue(Name, value is uint u ? unchecked((int)u) : value); return 0; });
        }

        public override string ToString() => Value?.ToString();
    }
}
