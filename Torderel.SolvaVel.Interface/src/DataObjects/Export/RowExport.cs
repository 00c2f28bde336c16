using System.Collections.Generic;

namespace Torderel.SolvaVel.Interface.DataObjects.Export {
    /// <summary>
    /// One booking row of an export with the result of its checks; errors (KB99xxx) keep the row
    /// out of the export, warnings (KB98xxx) are only shown.
    /// </summary>
    public class RowExport {
        public RowExport() {
            Errors = new List<ExportError>();
            Warnings = new List<ExportError>();
        }

        /// <summary>
        /// Row index within the data read from the sheet.
        /// </summary>
        public int Row { get; set; }

        public object[] Data { get; set; }

        public string Buchungstext { get; set; }

        public decimal Umsatz { get; set; }

        public bool NoExport { get; set; }

        public bool Ignore { get; set; }

        public bool Exported { get; set; }

        public bool StatusBezahltAm { get; set; }
        public bool StatusNameUndOrt { get; set; }
        public bool StatusText { get; set; }
        public bool StatusWarenart { get; set; }
        public bool StatusFehlerBeleg1 { get; set; }
        public bool StatusFehlerBeleg2 { get; set; }

        public List<ExportError> Errors { get; }

        public List<ExportError> Warnings { get; }

        public void AddError(string text, string msgId) {
            Errors.Add(new ExportError { Row = Row, ErrorText = text, IsError = true, Id = msgId });
        }

        public void AddWarning(string text, string msgId) {
            Warnings.Add(new ExportError { Row = Row, ErrorText = text, IsError = false, Id = msgId });
        }
    }
}
