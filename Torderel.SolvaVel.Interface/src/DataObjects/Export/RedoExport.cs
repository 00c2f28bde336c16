using System;
using System.ComponentModel;

namespace Torderel.SolvaVel.Interface.DataObjects.Export {
    /// <summary>
    /// Class <see cref="RedoExport"/>
    /// </summary>
    public class RedoExport {
        /// <summary>
        /// Gets or sets the export unique identifier.
        /// </summary>
        /// <value>
        /// The export unique identifier.
        /// </value>
        [Browsable(false)]
        public Guid ExportGuid { get; set; }
        
        /// <summary>
        /// Gets or sets the sheet.
        /// </summary>
        /// <value>
        /// The sheet.
        /// </value>
        [DisplayName(@"Monat")]
        public string Sheet { get; set; }
        /// <summary>
        /// Gets or sets the exportdatum.
        /// </summary>
        /// <value>
        /// The exportdatum.
        /// </value>
        [DisplayName(@"Datum")]
        public DateTime Exportdatum { get; set; }
    }
}
