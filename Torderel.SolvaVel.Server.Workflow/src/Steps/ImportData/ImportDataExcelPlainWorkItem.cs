/*
 * Imports a worksheet without fixed column headers: ReadData reads the row at Zeile from column
 * Spalte only to find where the data ends, then hands the rows below it to GetRawData. Header and
 * data checks are bypassed.
 */
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
    internal class ImportDataExcelPlainWorkItem : ImportDataWorkItem
    {
        protected override bool CanCheckHeader()
        {
            return false;
        }

        protected override bool CheckData()
        {
            // Es gibt für diese Datei keine fixen Spaltenköpfe --> Prüfung nicht sinnvoll
            return true;
        }

        protected override bool ReadData()
        {
            // Each call starts a fresh ImportData, replacing any earlier result.
            ImportDataItem = new ImportData();

            using (ISheetWrapper sheetW = SourceContext.ExcelLegacyWrapper.FindSheet(SourceWorksheet, SourceContext.Workbook))
            {
                var headerRow = sheetW.GetRangeData(false, Zeile, Spalte, Zeile, -1, false);
                var lastCol = GetLastHeaderColumn(headerRow);
                // Data begins one row below the header and ends at the header-derived last column
                // offset by Spalte.
                var dataRows = sheetW.GetData(false, Zeile + 1, Spalte, lastCol + Spalte);

                GetRawData(dataRows);
            }

            return true;
        }

        public int Spalte { get; set; }

        public int Zeile { get; set; }

        public string SourceWorksheet { get; set; }
    }
}
