/*
 * Wraps per-user configuration, the registry and the file system behind one injected service for
 * the SolvaVel tool. Product metadata and user settings come from a single config component
 * fetched in the constructor. The data-path methods keep a numbered list of folders in the user
 * detail info, plus an index entry that points at the active one. GetActiveDataPath,
 * SetActiveDatapath, AddDatapath and DeleteDataPath each re-read that whole dictionary and write
 * it back, so they depend on one another keeping the numbering contiguous from 1. The remaining
 * methods cover Base64 helpers, e-mail settings, logging expiry and listing spreadsheet files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Torderel.ConfigDB;
using Torderel.ConfigDB.Registry;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.Messages;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace Torderel.SolvaVel.Business
{
    [Service(typeof(IEnvironmentService))]
    [UsedImplicitly]
    public sealed class EnvironmentService : IEnvironmentService
    {
        /// <summary>
        /// Source of the registry view, the ConfigDB packages and the component lookup used by
        /// every method here.
        /// </summary>
        private readonly IConfigDBManager configDbManager;
        /// <summary>
        /// Supplies the application component whose user detail info holds the numbered data-path
        /// list.
        /// </summary>
        private readonly IEnvironmentManager environmentManager;
        /// <summary>
        /// Fetched once in the constructor and reused for product metadata and every per-user
        /// setting read or written below.
        /// </summary>
        private readonly IConfigComponent component;

        [InjectionConstructor]
        public EnvironmentService([ServiceDependency] IConfigDBManager configDbManager, [ServiceDependency] IEnvironmentManager environmentManager)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                this.configDbManager = configDbManager;
                this.environmentManager = environmentManager;
                component = configDbManager.ConfigDB.GetComponent("T0000180");
            }
        }

        public bool ExistsRegistryPath(long keyroot, string keyref)
        {
            RegistrySection section = RegistrySection.ScopeCurrentUser;
            // Only this exact key root selects the local-machine scope; any other value, including
            // zero, falls back to the current user.
            if (keyroot == 0x80000000)
            {
                section = RegistrySection.ScopeLocalMachine;
            }
            return configDbManager.Registry.GetKey(section).ExistsKey(keyref);
        }

        public string GetRegistryValue(long keyroot, string path, string entry)
        {
            // Uses the same key-root mapping as ExistsRegistryPath: only this one value means
            // local machine.
            RegistrySection section = RegistrySection.ScopeCurrentUser;
            if (keyroot == 0x80000000)
            {
                section = RegistrySection.ScopeLocalMachine;
            }
            var hk = configDbManager.Registry.GetKey(section);

            // The key and the entry are each checked before use, so a missing path or a missing
            // entry both give null rather than an exception.
            if (!hk.ExistsKey(path))
            {
                return null;
            }

            var entries = hk.GetKey(path);

            if (!entries.ExistsEntry(entry))
            {
                return null;
            }

            // Returns null when the entry exists but holds no value; any other value type comes
            // back as its string form.
            return entries.GetEntry(entry).Value?.ToString();
        }


        public string ProgPath
        {
            get
            {
                return component.ProgPath;
            }
        }

        public string TemplatePath
        {
            get
            {
                return component.ProgPath;
            }
        }

        public string ConfigPath
        {
            get
            {
                return component.ConfigPath;
            }
        }

        public string CopyrightYear()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                return component.CopyrightYear;
            }
        }

        public string GetExportPath(WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // GetSetting returns null for an absent key, and that case falls through to the
                // active data path along with a configured folder that no longer exists.
                dynamic workingFolder = GetSetting("ExportVerzeichnis");
                if (workingFolder == null || !Directory.Exists(workingFolder))
                {
                    workingFolder = GetActiveDataPath();
                }
                return workingFolder;
            }
        }

        public string GetImportPath(WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Same fallback as GetExportPath, but reads the import folder setting.
                dynamic workingFolder = GetSetting("ImportVerzeichnis");
                if (workingFolder == null || !Directory.Exists(workingFolder))
                {
                    workingFolder = GetActiveDataPath();
                }
                return workingFolder;
            }
        }


        public string Decode64(string stringToDecode)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Throws FormatException when the input is not valid Base64; the decoded bytes are
                // read as UTF-8, matching Encode64.
                var decodedBytes = Convert.FromBase64String(stringToDecode);
                return Encoding.UTF8.GetString(decodedBytes);
            }
        }

        public string Encode64(string stringToEncode)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Encodes as UTF-8 before Base64, so Decode64 reverses it exactly.
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(stringToEncode));
            }
        }

        public string GetInstallDate()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                return component.InstallDate;
            }
        }

        public string GetInstalledVersion()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                return component.CompVersion;
            }
        }

        public string GetLogFilePath()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Builds one log file per machine inside the component log folder; on a computer
                // named PC01 this gives LogPath\KB_PC01.log.
                return $"{component.LogPath}\\KB_{SystemInformation.ComputerName}.log";
            }
        }

        public List<object[]> GetPackageComponents()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                List<IConfigComponent> comps =
                    configDbManager.ConfigDB.GetPackage("PAK01800").GetComponentsInPackage().ToList();
                var versions = new List<object[]>();
                // Each component becomes one row with a fixed column order: product name, product
                // version, main version, build number, install date.
                foreach (IConfigComponent comp in comps)
                {
                    versions.Add(new object[]
                        {comp.ProductName, comp.ProductVersion, comp.MainVersion, comp.BuildNumber, comp.InstallDate});
                }
                return versions;
            }
        }

        /// <summary>
        /// Returns the raw stored value as dynamic, so callers get whatever type was saved, often a
        /// string or a uint written by SetSetting, or null when the key is absent.
        /// </summary>
        public dynamic GetSetting(string key)
        {
            using (Tracer.TraceMethod("SolvaVel", this, key))
            {
                IConfigKey appSectionCurrentUser = component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser);

                if (appSectionCurrentUser.ExistsEntry(key))
                {
                    return appSectionCurrentUser.GetEntry(key)?.Value;
                }
                return null;
            }
        }

        public void RemoveEMailSettings()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Removes only the named entries under the EMail key; the key's own value, which
                // SetEMailSetting uses for the standard setting, is left as it is.
                IConfigKey eMail = component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).GetKey("EMail");

                foreach (IConfigEntry entry in eMail.GetEntries())
                {
                    eMail.RemoveEntry(entry.Name);
                }
            }
        }

        public void SetEMailSetting(bool programmStandard, string json)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                IConfigKey eMail = component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).GetKey("EMail");
                // The program standard goes into the key's own value, which replaces it; any other
                // setting is stored under a freshly generated GUID name, so each call adds one
                // more entry.
                if (programmStandard)
                {
                    eMail.Value = json;
                }
                else
                {
                    var Id = Guid.NewGuid();
                    eMail.GetEntry(Id.ToString()).Value = json;
                }
            }
        }

        public List<string> GetEMailSettings(string defaultEntry)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Returns the standard setting first and then every extra entry, so index 0 always
                // holds the standard one.
                IConfigKey eMailRoot = component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).GetKey("EMail");
                var settings = new List<string>();
                // On first use the default is written as the standard value and returned as the
                // only item.
                if (!component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).ExistsKey(eMailRoot.KeyPath))
                {
                    eMailRoot.Value = defaultEntry;
                    settings.Add(defaultEntry);
                    return settings;
                }

                settings.Add(eMailRoot.Value);

                foreach (IConfigEntry entry in eMailRoot.GetEntries())
                {
                    if (entry != null)
                    {
                        settings.Add(entry.Value.ToString());
                    }
                }
                return settings;
            }
        }

        public bool IsElementDisabled(string addInName)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // The Office version is part of the registry path that holds the Excel add-ins
                // listed as disabled.
                string officeVersion = GetOfficeVersion();

                // Only an entry named after the add-in counts; the entry's value is not examined.
                if (configDbManager.Registry.GetKey(RegistrySection.ScopeLocalMachine).GetKey(
                        $"\\Software\\Microsoft\\Office\\{officeVersion}\\Excel\\Resiliency\\DisabledItems")
                    .ExistsEntry(addInName))
                {
                    return true;
                }
                return false;
            }
        }

        public string NameWithVersion()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                return component.ProductNameWithVersion;
            }
        }

        public void SetSetting(string key, dynamic value)
        {
            using (Tracer.TraceMethod("SolvaVel", this, key))
            {
                IConfigEntry setting = component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).GetEntry(key);
                // Any non-string value is stored as a uint: true becomes 1, and a negative number
                // makes Convert.ToUInt32 throw an OverflowException; strings are stored as text.
                if (!(value is string))
                {
                    setting.Value = Convert.ToUInt32(value);
                }
                else
                {
                    setting.Value = value.ToString();
                }
            }
        }

        public decimal ToolversionDecimal(string toolversion)
        {
            using (Tracer.TraceMethod("SolvaVel", this, toolversion))
            {
                // einen Versionsstring in decimal umwandeln: Beispiel "3.1.1(1019) - SP1" 
                string matchVersion = "(?<nr>\\d+\\.\\d+)";

                // The regex takes the first two dot-separated numbers, so "3.1.1(1019) - SP1"
                // yields "3.1".
                Match matchNumberofVersion = Regex.Match(toolversion, matchVersion);
                decimal decVersion;
                // The dot is swapped for the current culture's currency decimal separator before
                // parsing; under a comma culture "3.1" becomes "3,1" and parses to 3.1, and if
                // nothing matches or the parse fails the result is 0.
                if (matchNumberofVersion.Success
                    && matchNumberofVersion.Groups["nr"].Success
                    &&
                    decimal.TryParse(
                        matchNumberofVersion.Groups["nr"]
                            .Value.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat
                                               .CurrencyDecimalSeparator), out decVersion))
                {
                    return decVersion;
                }
                return decimal.Zero;
            }
        }

        public string GetOfficeVersion()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                try
                {
                    // Reads the CurVer value of the Excel class registration under the classes
                    // root.
                    var curverKey = configDbManager.Registry.GetKey(RegistrySection.ScopeClasses).GetKey("Excel.Application\\CurVer");

                    if (curverKey.Value != null)
                    {
                        // Keeps everything after the first 18 characters of the stored value and
                        // appends ".0" to form the version segment used in Office registry paths.
                        return $"{curverKey.Value.Substring(18)}.0";
                    }
                    return string.Empty;

                }
                catch (ConfigException)
                {
                    // Wenn der Registry-Eintrag nicht gefunden wird, 
                    // gehen wir von einer alten ExcelVersion aus
                    return string.Empty;
                }
            }
        }

        public string GetOldDatapath()
        {
            // Uses the application component's own "Daten" path and adds a trailing backslash so
            // it compares equal to the stored paths, which also end with one.
            string datapath = environmentManager.CurrentApplicationComponent.GetActiveDataPath("Daten");
            if (!datapath.EndsWith("\\"))
            {
                datapath += "\\";
            }
            return datapath;
        }

        public IList<Pfad> ReadPfade()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {

                // The first entry's name starts with "<", which GetDateien treats as a request for
                // the workbooks already open in Excel rather than a folder.
                var pfade = new List<Pfad>() { new Pfad() { Name = "<bereits geöffnete Erfassungen>" } };

                string dataPath = GetActiveDataPath();
                string oldDataPath = GetOldDatapath();
                // The older data path is offered only when it holds at least one spreadsheet file.
                if (!IsEmpty(oldDataPath))
                {
                    pfade.Add(new Pfad() { Name = oldDataPath, Aktiv = (dataPath == oldDataPath) });
                }

                foreach (Pfad pfad in GetDataPaths().Select(datapath => new Pfad() { Name = datapath }))
                {
                    // Aktiv relies on exact string equality, so a path that is stored without a
                    // trailing backslash or in a different case is not marked.
                    if (pfad.Name.Equals(dataPath))
                    {
                        pfad.Aktiv = true;
                    }
                    pfade.Add(pfad);
                }
                return pfade;
            }
        }

        public Pfad GetDefaultDatenpfad()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                string dataPath = GetActiveDataPath();
                string defaultPath = GetUserDatapath();
                // The default is the per-user Documents folder, marked active only when it matches
                // the active data path exactly.
                return new Pfad() { Name = defaultPath, Aktiv = string.Equals(dataPath, defaultPath) };
            }
        }

        /// <summary>
        /// Setzt den übergebenen Datenpfad als aktiv
        /// Andernfalls wird Datenpfad aus den App-Settings übernommen
        /// </summary>
        public void SetActiveDatenpfad(Pfad selectedPathPfadObject)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Only paths that are already stored can be activated here, because
                // SetActiveDatapath is called without create.
                SetActiveDatapath(selectedPathPfadObject.Name);
            }
        }

        public void DeleteDatenpfad(Pfad pfadObject)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                DeleteDataPath(pfadObject.Name);
            }
        }

        public bool CheckUnsafeDatenpfad(string selectedPath, bool addPath, WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // A new path and an activated path use separate "don't show again" settings and
                // separate messages, so turning off one warning leaves the other active.
                return CheckUnsafeDatenpfad(selectedPath, (addPath) ? "ShowMsg_UnsafePath_OnNewPath" : "ShowMsg_UnsafePath_OnActivate", (addPath) ? "KB10057" : "KB10056", workItem);
            }
        }

        public bool CheckUnsafeDatenpfad(string selectedPath, string setting, string messageID, WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Wenn der Datenpfad außerhalb der Dokumente ist, Warnung ausgeben
                var personalfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // This is a substring test, so any path containing the Documents folder path is
                // accepted without a prompt.
                if (selectedPath.Contains(personalfolder))
                {
                    return true;
                }

                var showMsg = GetSetting(setting);
                // The user turned this warning off earlier; a missing setting means the message is
                // still shown.
                if (showMsg != null && Convert.ToInt32(showMsg) == 0)
                {
                    return true;
                }

                var messageManager = workItem.Services.Get<IMessageManager>(true);
                IMessageObject messageObject = messageManager.GetMessageObject(messageID);

                if (messageObject == null)
                {
                    // A message ID that is not configured stops the check with an exception
                    // instead of silently letting the path through.
                    throw new ArgumentNullException("message");
                }

                messageObject.CanBeTurnedOff = true;
                var result = messageManager.Show<MessageResult>(messageObject);

                // Stores 0 when the user suppresses the message, which the check above reads on
                // the next call.
                if (messageObject.IsTurnedOff)
                {
                    SetSetting(setting, 0);
                }

                // Only an explicit Yes accepts the path; any other result rejects it.
                if (result == MessageResult.Yes)
                {
                    return true;
                }
                return false;
            }

        }

        public void AddDatenpfad(string selectedPath)
        {
            using (Tracer.TraceMethod("SolvaVel", this, selectedPath))
            {
                AddDatapath(selectedPath);
            }
        }

        public string GetSafeDatenpfad()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                return GetUserDatapath();
            }
        }

        private void DeleteDataPath(string path)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var settings = environmentManager.CurrentApplicationComponent.GetDetailInfo(DetailInfoLocation.BelowHKCU, DetailInfoSection.User,
                    "");
                // The active-index entry is excluded, so only the numbered path entries are
                // searched.
                List<KeyValuePair<string, string>> pathSettings = settings.Where(item => item.Key.StartsWith("KWEDatenpfad") && item.Key != "KWEDatenpfad_Aktiv").ToList();
                var key = string.Empty;
                string sourcePath = path.Replace("\\\\", "\\");
                // A match is found whether the stored value has the trailing backslash or not; if
                // several entries match, the last one wins.
                foreach (KeyValuePair<string, string> setting in pathSettings.Where(setting => setting.Value == sourcePath || sourcePath == setting.Value + "\\"))
                {
                    key = setting.Key;
                }

                // An unknown path makes the method return without changes.
                if (string.IsNullOrEmpty(key))
                {
                    return;
                }

                int index;
                // The number after the underscore is the position to close up from.
                if (!int.TryParse(key.Split('_')[1], out index))
                {
                    Tracer.Error("SolvaVel", "Key {0} has no index", key);
                    return;
                }

                component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).RemoveEntry(key);
                settings.Remove(key);

                // Shifts each later entry down one slot so the numbering stays contiguous: with
                // paths 1, 2 and 3, deleting 2 gives index 2 and pathSettings.Count 3, so the
                // single pass copies 3 into 2 and removes 3.
                for (int i = index; i < pathSettings.Count; i++)
                {
                    if (settings.ContainsKey($"KWEDatenpfad_{i + 1}"))
                    {
                        string value = settings[$"KWEDatenpfad_{i + 1}"];
                        settings.Add($"KWEDatenpfad_{i}", value);
                    }

                    var keyToDelete = $"KWEDatenpfad_{i + 1}";
                    settings.Remove(keyToDelete);
                    // The shifted-away key is removed from both the config section and the
                    // dictionary before the whole dictionary is written back below.
                    component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).RemoveEntry(keyToDelete);
                }

                // The active index is not adjusted here, so after a deletion it may point at a
                // different path or at a slot that is no longer there.
                environmentManager.CurrentApplicationComponent.SetDetailInfo(DetailInfoLocation.BelowHKCU,
                    DetailInfoSection.User, "", settings);
            }
        }

        public string GetActiveDataPath()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // An index of 0, or a missing index, means the application's own "Daten" folder is
                // active.
                int index = GetIndexActiveDatapath();
                if (index > 0)
                {
                    Dictionary<string, string> settings = environmentManager.CurrentApplicationComponent.GetDetailInfo(
                    DetailInfoLocation.BelowHKCU,
                    DetailInfoSection.User,
                    "");

                    var key = $"KWEDatenpfad_{index}";
                    if (settings.ContainsKey(key))
                    {
                        // Returns the stored value as it is; AddDatapath stores values with a
                        // trailing backslash.
                        return settings[key];
                    }
                }
                else
                {
                    return (environmentManager.CurrentApplicationComponent.GetActiveDataPath("Daten") + "\\");
                }
                // An index with no matching entry is repaired: the per-user Documents folder is
                // added if needed, activated, and returned.
                string updatedpath = GetUserDatapath();
                SetActiveDatapath(updatedpath, true);

                return updatedpath;
            }
        }

        private List<string> GetDataPaths()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Daten müssen bei HKeyCurrentUser gelesen werden
                Dictionary<string, string> settings = environmentManager.CurrentApplicationComponent.GetDetailInfo(
                    DetailInfoLocation.BelowHKCU,
                    DetailInfoSection.User,
                    "");

                // The prefix match also finds the Aktiv and Anzahl entries, which are skipped
                // below.
                var keys = settings.Keys.ToList().FindAll(item => item.StartsWith("KWEDatenpfad"));

                var datapaths = new List<string>();
                foreach (string key in keys)
                {
                    // The second part of the key is either a number or one of those two reserved
                    // words.
                    string[] parts = key.Split('_');

                    if (!parts[1].Equals("Aktiv") && !parts[1].Equals("Anzahl"))
                    {
                        string value = settings[key];

                        // Every returned path ends with a backslash, so comparisons with
                        // GetActiveDataPath line up.
                        if (!value.EndsWith("\\"))
                        {
                            value += "\\";
                        }

                        datapaths.Add(value);
                    }
                }

                return datapaths;
            }
        }

        private void SetActiveDatapath(string path, bool create = false)
        {
            using (Tracer.TraceMethod("SolvaVel", this, path, create))
            {
                Dictionary<string, string> settings = environmentManager.CurrentApplicationComponent.GetDetailInfo(
                    DetailInfoLocation.BelowHKCU,
                    DetailInfoSection.User,
                    "");

                string key = null;

                // Doubled backslashes in the requested path are collapsed before comparison; if
                // several entries match, the last one is kept.
                foreach (KeyValuePair<string, string> setting in settings.Where(setting => setting.Key.StartsWith("KWEDatenpfad")).Where(setting => setting.Value.Equals(path.Replace("\\\\", "\\"))))
                {
                    key = setting.Key;
                }

                // Without create, a path that is not stored can only be activated if it is the
                // application's default folder, which is recorded as index 0.
                if (key == null && !create)
                {
                    if (path.Equals(environmentManager.CurrentApplicationComponent.GetActiveDataPath("Daten") + "\\"))
                    {
                        component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).GetEntry("KWEDatenpfad_Aktiv").Value = Convert.ToUInt32(0);
                    }
                    else
                    {
                        Tracer.Error("SolvaVel", "Konnte aktiven Datenpfad nicht setzen {0}", path);
                    }
                    return;
                }

                // With create, a path that is not stored is added first, so the key is always set
                // when the index is written.
                if (key == null)
                {
                    key = AddDatapath(path);
                }

                int index;
                // The active index is stored as a uint, which GetIndexActiveDatapath checks for
                // first.
                if (int.TryParse(key.Split('_')[1], out index))
                {
                    component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser).GetEntry("KWEDatenpfad_Aktiv").Value = Convert.ToUInt32(index);
                }
            }
        }

        private string AddDatapath(string path)
        {
            using (Tracer.TraceMethod("SolvaVel", this, path))
            {
                Dictionary<string, string> settings = environmentManager.CurrentApplicationComponent.GetDetailInfo(
                    DetailInfoLocation.BelowHKCU,
                    DetailInfoSection.User,
                    "");

                // Picks the lowest free slot starting at 1: with entries 1 and 2 present, the new
                // path becomes KWEDatenpfad_3.
                int index = 1;
                while (settings.ContainsKey("KWEDatenpfad_" + index))
                {
                    index++;
                }

                if (!path.EndsWith("\\"))
                {
                    path += "\\";
                }
                // Adding a path that is already stored creates a second entry; no check for
                // duplicates is made here.
                settings.Add("KWEDatenpfad_" + index, path);
                // The whole dictionary is written back, and the new key name is returned so
                // SetActiveDatapath can read the index from it.
                environmentManager.CurrentApplicationComponent.SetDetailInfo(DetailInfoLocation.BelowHKCU, DetailInfoSection.User,
                    "", settings);
                return "KWEDatenpfad_" + index;
            }
        }

        private string GetUserDatapath()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                string path = "TORDEREL\\SolvaVel";

                // Produces Documents\TORDEREL\SolvaVel\ for the current user; the folder itself is
                // not created here.
                string userdatapath = (Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), path));
                if (!userdatapath.EndsWith("\\"))
                {
                    userdatapath += "\\";
                }

                return userdatapath;
            }
        }

        private int GetIndexActiveDatapath()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                IConfigKey eMail = component.GetAppSectionCurrentUser(ConfigKeySection.ScopeUser);
                if (eMail.ExistsEntry("KWEDatenpfad_Aktiv"))
                {
                    IConfigEntry entry = eMail.GetEntry("KWEDatenpfad_Aktiv");
                    // A uint, as SetActiveDatapath writes it, is converted directly; anything else
                    // falls back to parsing the entry's string form.
                    if (entry.Value is uint)
                    {
                        return Convert.ToInt32(entry.Value);
                    }
                    int value;

                    if (int.TryParse(entry.ToString(), out value))
                    {
                        return value;
                    }
                }
                // Returns 0 when the entry is missing or unreadable, which callers treat as the
                // application's default folder.
                return 0;
            }
        }

        /// <summary>
        /// Here "empty" means the folder holds no spreadsheet files in any subfolder, not that the
        /// folder has no files at all.
        /// </summary>
        private bool IsEmpty(string dataPathKasse)
        {
            using (Tracer.TraceMethod("SolvaVel", this, dataPathKasse))
            {
                var dataPath = new DirectoryInfo(dataPathKasse);
                // A folder that does not exist counts as empty.
                if (dataPath.Exists)
                {
                    try
                    {
                        // The search walks every subfolder and ends at the first match check, so a
                        // single matching file anywhere below the folder makes it non-empty.
                        if (dataPath.EnumerateFiles("*.xls*", SearchOption.AllDirectories).ToList().Count > 0)
                        {
                            return false;
                        }
                    }
                    catch (ArgumentNullException)
                    {
                        // Root ist Null
                        return true;
                    }
                    catch (System.Security.SecurityException)
                    {
                        // Der Aufrufer besitzt keine erforderliche Berechtigung.
                        return true;
                    }
                }
                // Also reached when the folder exists but contains no matching files.
                return true;
            }
        }

        public IList<Datei> GetDateien(string pfad, WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var returnList = new List<Datei>();
                // The "<" placeholder from ReadPfade selects the workbooks currently open in Excel
                // instead of a folder listing.
                if (pfad.StartsWith("<"))
                {
                    foreach (OpenWorkbook workBook in workItem.Services.Get<IExcelAccessService>(true).ReadOpenWorkbooksList())
                    {
                        var datei = new Datei() { Info = workBook };
                        var fileInfo = new FileInfo(workBook.Filename);
                        // Open workbooks whose file is missing on disk, such as ones that were
                        // never saved, are left out.
                        if (fileInfo.Exists)
                        {
                            datei.Name = fileInfo.Name;
                            datei.Datum = fileInfo.LastWriteTime.ToString(CultureInfo.CurrentCulture);
                            datei.Pfad = fileInfo.DirectoryName;
                            returnList.Add(datei);
                        }
                    }
                }
                else
                {
                    var dataPath = new DirectoryInfo(pfad);
                    if (!dataPath.Exists)
                    {
                        // A real folder that is missing raises an error, whereas ReadPfade entries
                        // for missing folders are still listed.
                        throw new SolvaVelException("Der angegebene Pfad existiert nicht");
                    }

                    // Only files directly in the folder are listed, unlike IsEmpty, which searches
                    // subfolders too.
                    foreach (FileInfo fileInfo in dataPath.GetFiles("*.xls*"))
                    {
                        // Hidden files are skipped.
                        if ((fileInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            var datei = new Datei()
                            {
                                Name = fileInfo.Name,
                                Datum = fileInfo.LastWriteTime.ToString(CultureInfo.CurrentCulture),
                                Pfad = fileInfo.DirectoryName
                            };
                            returnList.Add(datei);
                        }
                    }
                }
                return returnList;
            }
        }

        public bool IsLoggingActive()
        {
            // Wenn das Ablaufdatum nicht definiert ist, ist das Logging nicht freigeschaltet
            string dateDefined = GetSetting("LogDatum");
            if (string.IsNullOrEmpty(dateDefined))
            {
                return false;
            }

            // wenn keine Einstellung gefunden wird, wird false zurückgegeben
            dynamic enabled = GetSetting("Logging");
            // A missing Logging setting compares as null, which is not equal to 1, so logging
            // counts as off.
            if (enabled == 1)
            {
                DateTime loggingEnabledTillDate;
                // The expiry date is parsed with the current culture; a date that cannot be parsed
                // turns logging off without clearing the settings.
                if (DateTime.TryParse(dateDefined, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out loggingEnabledTillDate))
                {
                    // wenn das Datum überschritten ist, wird false zurückgegeben
                    if (DateTime.Now.AddDays(-1) > loggingEnabledTillDate)
                    {
                        SetSetting("LogDatum", string.Empty);
                        SetSetting("Logging", 0);
                        return false;
                    }
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
