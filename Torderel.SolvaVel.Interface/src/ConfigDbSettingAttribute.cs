using System;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// The key under which a Settings property is kept in the configuration database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConfigDbSettingAttribute : Attribute {
        public ConfigDbSettingAttribute(string settingKey) {
            SettingKey = settingKey;
        }

        public string SettingKey { get; }
    }
}
