/*
 * Plain settable holder for a worksheet write: sheet name, row, column, column range, a row value,
 * a single string and a WriteSingleValue flag.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText {
    class WriteTextParams {
        public object RowValue { get; set; }
        public string SingleValue { get; set; }
        public string WorksheetName { get; set; }
        public int Column { get; set; }
        public bool WriteSingleValue { get; set; }
        public int Row { get; set; }
        public int ColumnRange { get; set; }
    }
}
