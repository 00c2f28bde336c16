using System;
using System.Collections.Generic;
using Torderel.SolvaVel.Interface.Export;

namespace Torderel.SolvaVel.Interface.DataObjects.Export {
    /// <summary>
    /// One sheet (month) of an export order: the data read from it, the rows checked, the header
    /// of the export file and the result.
    /// </summary>
    public class ExportOutputTarget : IOutputTarget {
        public ExportOutputTarget() {
            ExportDates = new List<RedoExport>();
            Rows = new List<RowExport>();
            MinDateTime = DateTime.MaxValue;
            MaxDateTime = DateTime.MinValue;
        }

        public string SheetName { get; set; }

        /// <summary>
        /// Name of the export file (without the folder).
        /// </summary>
        public string File { get; set; }

        /// <summary>
        /// Full path of the export file written.
        /// </summary>
        public string ExportFile { get; set; }

        public string PdfFile { get; set; }

        public string Error { get; set; }

        public bool Canceled { get; set; }

        /// <summary>
        /// Rows written to an Excel sheet.
        /// </summary>
        public int Exported { get; set; }

        /// <summary>
        /// Booking rows found in the sheet.
        /// </summary>
        public int CountAll { get; set; }

        public int LfdNr { get; set; }

        /// <summary>
        /// Opening and closing balance of the sheet, as read from the cells.
        /// </summary>
        public dynamic Anfangsbestand { get; set; }

        public dynamic EndBestand { get; set; }

        public DateTime ExportDate { get; set; }

        /// <summary>
        /// First and last booking date of the exported rows.
        /// </summary>
        public DateTime MinDateTime { get; set; }

        public DateTime MaxDateTime { get; set; }

        /// <summary>
        /// The earlier exports repeated by a redo.
        /// </summary>
        public List<RedoExport> ExportDates { get; }

        public object[,] RawData { get; set; }

        public object[,] Dates { get; set; }

        public object[,] ExportDatesColumn { get; set; }

        public object[,] ExportStatusColumn { get; set; }

        public List<RowExport> Rows { get; }

        public SortedList<FieldNames, string> HeaderInfo { get; set; }
    }
}
