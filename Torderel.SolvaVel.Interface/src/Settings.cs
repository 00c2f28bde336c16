using System.ComponentModel;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Programmeinstellungen, gelesen und geschrieben vom ISettingsService; jede Eigenschaft liegt
    /// unter dem Schlüssel ihres ConfigDbSetting, DefaultValue gibt den Ausgangswert.
    /// </summary>
    public class Settings {
        [ConfigDbSetting("NeuerungenAnzeigen")]
        [DefaultValue(false)]
        public bool NeuerungenAnzeigen { get; set; }

        [ConfigDbSetting("NeuerungenLeseDatum")]
        [DefaultValue("")]
        public string NeuerungenLeseDatum { get; set; }

        [ConfigDbSetting("NeuerungenLetzteVersion")]
        [DefaultValue("")]
        public string NeuerungenLetzteVersion { get; set; }

        [ConfigDbSetting("ImmerMitExcelStarten")]
        [DefaultValue(false)]
        public bool ImmerMitExcelStarten { get; set; }

        [ConfigDbSetting("NeuesExcelVerwenden")]
        [DefaultValue(false)]
        public bool NeuesExcelVerwenden { get; set; }

        [ConfigDbSetting("ExcelNichtSchliessen")]
        [DefaultValue(false)]
        public bool ExcelNichtSchliessen { get; set; }

        [ConfigDbSetting("UseShellExecute")]
        [DefaultValue(false)]
        public bool UseShellExecute { get; set; }

        /// <summary>
        /// Diagnostic logging; the settings service switches it off again 24 hours after it was
        /// switched on (entry "LogDatum").
        /// </summary>
        [ConfigDbSetting("Logging")]
        [DefaultValue(false)]
        public bool Protokollierung { get; set; }

        /// <summary>
        /// How workbooks are opened: 0 = automatic, 1 = by DDE, 2 = by OLE.
        /// </summary>
        [ConfigDbSetting("OpenExcelMode")]
        [DefaultValue(0)]
        public int OpenExcelMode { get; set; }
    }
}
