// Part of the replacement of the application framework Torderel.Framework: the installed components (paths, versions,
// install state, per-user detail info), backed by the configuration database.
using System.Collections.Generic;
using System.IO;
using Torderel.ConfigDB;

namespace Torderel.Framework.Environment
{
    public enum DetailInfoLocation
    {
        BelowHKCU
    }

    public enum DetailInfoSection
    {
        User
    }

    public interface IComponent
    {
        string Name { get; }

        string NameWithVersion { get; }

        string ProgPath { get; }

        string LogPath { get; }

        bool IsSuccessfullyInstalled();

        // The component's data folder of that name ("Daten"), without a trailing separator.
        string GetActiveDataPath(string name);

        Dictionary<string, string> GetDetailInfo(DetailInfoLocation location, DetailInfoSection section, string subKey);

        void SetDetailInfo(DetailInfoLocation location, DetailInfoSection section, string subKey, Dictionary<string, string> values);
    }

    public interface IEnvironmentManager
    {
        // The component of the running application (from the configuration profile), or null.
        IComponent CurrentApplicationComponent { get; }

        IComponent GetComponent(string componentId);
    }

    internal sealed class EnvironmentManager : IEnvironmentManager
    {
        private readonly IConfigDBManager configDb;
        private readonly string applicationComponentId;

        public EnvironmentManager(IConfigDBManager configDb, string applicationComponentId)
        {
            this.configDb = configDb;
            this.applicationComponentId = applicationComponentId;
        }

        public IComponent CurrentApplicationComponent => applicationComponentId == null ? null : GetComponent(applicationComponentId);

        public IComponent GetComponent(string componentId) => new Component(configDb.ConfigDB.GetComponent(componentId));

        private sealed class Component : IComponent
        {
            private readonly IConfigComponent data;

            public Component(IConfigComponent data)
            {
                this.data = data;
            }

            public string Name => data.ProductName;

            public string NameWithVersion => data.ProductNameWithVersion;

            public string ProgPath => data.ProgPath;

            public string LogPath => data.LogPath;

            public bool IsSuccessfullyInstalled() => data.IsSuccessfullyInstalled();

            public string GetActiveDataPath(string name)
            {
                string path = string.IsNullOrEmpty(name) || name == "Daten" ? data.DataPath : Path.Combine(data.DataPath, name);
                Directory.CreateDirectory(path);
                return path.TrimEnd('\\', '/');
            }

            public Dictionary<string, string> GetDetailInfo(DetailInfoLocation location, DetailInfoSection section, string subKey) => data.GetDetailInfo(subKey ?? "");

            public void SetDetailInfo(DetailInfoLocation location, DetailInfoSection section, string subKey, Dictionary<string, string> values) => data.SetDetailInfo(subKey ?? "", values);
        }
    }
}
