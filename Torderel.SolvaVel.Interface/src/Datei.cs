using System.ComponentModel;
using System.IO;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Eine Erfassungsdatei in der Verwaltung.
    /// </summary>
    public class Datei {
        public string Name { get; set; }

        /// <summary>
        /// Last change, as shown in the list.
        /// </summary>
        public string Datum { get; set; }

        public string Pfad { get; set; }

        [Browsable(false)]
        public string FilePath {
            get { return Path.Combine(Pfad ?? string.Empty, Name ?? string.Empty); }
        }

        /// <summary>
        /// Set when the workbook is already open in Excel.
        /// </summary>
        [Browsable(false)]
        public OpenWorkbook Info { get; set; }
    }
}
