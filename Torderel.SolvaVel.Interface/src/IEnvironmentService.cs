using System.Collections.Generic;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface for the service IEnvironmentService.
    /// </summary>
    public interface IEnvironmentService {
        /// <summary>
        /// Exists the registery path.
        /// </summary>
        /// <param name="keyroot">The keyroot.</param>
        /// <param name="keyref">The keyref.</param>
        /// <returns></returns>
        bool ExistsRegistryPath(long keyroot, string keyref);

        /// <summary>
        /// Gets prog path.
        /// </summary>
        /// <value>The prog path.</value>
        string ProgPath { get; }

        /// <summary>
        /// Gets the log file path.
        /// </summary>
        /// <returns></returns>
        string GetLogFilePath();

        /// <summary>
        /// Gets the registry value identified by key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        dynamic GetSetting(string key);

        /// <summary>
        /// Sets the setting identified by key to value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void SetSetting(string key, object value);

        /// <summary>
        /// Gets prog name.
        /// </summary>
        /// <returns></returns>
        string NameWithVersion();

        string CopyrightYear();

        /// <summary>
        /// Gets the package components.
        /// </summary>
        /// <returns></returns>
        List<object[]> GetPackageComponents();

        /// <summary>
        /// Determines whether [is element disabled].
        /// </summary>
        /// <param name="addInName">Name of the ad in.</param>
        /// <returns>
        ///   <c>true</c> if [is element disabled] [the specified ad in name]; otherwise, <c>false</c>.
        /// </returns>
        bool IsElementDisabled(string addInName);

        /// <summary>
        /// Gets the install date.
        /// </summary>
        /// <returns></returns>
        string GetInstallDate();

        /// <summary>
        /// Gets the installed version.
        /// </summary>
        /// <returns></returns>
        string GetInstalledVersion();

        /// <summary>
        /// Gets the template path.
        /// </summary>
        /// <value>
        /// The template path.
        /// </value>
        string TemplatePath { get; }

        /// <summary>
        /// Gets the config path.
        /// </summary>
        /// <value>
        /// The config path.
        /// </value>
        string ConfigPath { get; }

        
        /// <summary>
        /// Turns a tool version string into a number so that versions can be compared.
        /// </summary>
        decimal ToolversionDecimal(string toolversion);

        /// <summary>
        /// Folder for export files, resolved for the given work item.
        /// </summary>
        string GetExportPath(WorkItem workItem);
        /// <summary>
        /// Folder for import files, resolved for the given work item.
        /// </summary>
        string GetImportPath(WorkItem workItem);

        /// <summary>
        /// Base64 helpers for stored setting values.
        /// </summary>
        string Decode64(string stringToDecode);
        string Encode64(string stringToEncode);

        /// <summary>
        /// Returns the stored e-mail settings; defaultEntry is used as the default entry.
        /// </summary>
        List<string> GetEMailSettings(string defaultEntry);

        /// <summary>
        /// Stores e-mail settings as JSON, either as the program standard or as user settings.
        /// </summary>
        void SetEMailSetting(bool programmStandard, string json);

        void RemoveEMailSettings();

        /// <summary>
        /// Lists the configured data paths.
        /// </summary>
        IList<Pfad> ReadPfade();

        Pfad GetDefaultDatenpfad();
        /// <summary>
        /// Marks the given data path as the active one.
        /// </summary>
        void SetActiveDatenpfad(Pfad selectedPathPfadObject);

        void DeleteDatenpfad(Pfad pfadObject);

        /// <summary>
        /// Checks whether the selected path is a data path to be warned about; addPaths controls
        /// whether it is also registered.
        /// </summary>
        bool CheckUnsafeDatenpfad(string selectedPath, bool addPaths, WorkItem workItem);

        /// <summary>
        /// Same check, using the given setting key and message text.
        /// </summary>
        bool CheckUnsafeDatenpfad(string selectedPath, string setting, string message, WorkItem workItem);

        void AddDatenpfad(string selectedPath);

        string GetSafeDatenpfad();

        /// <summary>
        /// Lists the data files found in the given folder.
        /// </summary>
        IList<Datei> GetDateien(string pfad, WorkItem workItem);

        string GetActiveDataPath();

        bool IsLoggingActive();
        /// <summary>
        /// Reads a single registry value under the given root key and path.
        /// </summary>
        string GetRegistryValue(long keyroot, string path, string entry);
        string GetOfficeVersion();

        /// <summary>
        /// Data path used by earlier installs.
        /// </summary>
        string GetOldDatapath();
    }
}
