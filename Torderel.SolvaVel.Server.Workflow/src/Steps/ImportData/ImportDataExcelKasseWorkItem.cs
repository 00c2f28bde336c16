using System;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportData
{
    internal class ImportDataExcelKasseWorkItem : ImportDataWorkItem
    {
        #region Public Properties

        /// <summary>
        /// Spaltennummer des Importziels
        /// </summary>
        public int Spalte { get; set; }

        /// <summary>
        /// Zeilennummer des Importziels
        /// </summary>
        public int Zeile { get; set; }

        public string SourceWorksheet { get; set; }

        #endregion
        #region überschriebene Methoden

        /// <summary>
        /// The source is a SolvaVel workbook with the same layout, so the indexes come from its
        /// constants. The period is the month of the target sheet, in the year of the source sheet
        /// name ("MM.YYYY").
        /// </summary>
        protected override bool CheckBlocks()
        {
            base.Info = new HeaderInfo
            {
                // Blätter sind immer identisch aufgebaut
                // Menschenlesbare Spaltennummern (0 = A, 1 = B, ...)
                IndexBelegdatum = SourceContext.Constants.COL_BS_DATUM - 1,
                IndexSoll = SourceContext.Constants.COL_BS_SOLL - 1,
                IndexHaben = SourceContext.Constants.COL_BS_HABEN - 1,
                IndexSkonto = SourceContext.Constants.COL_BS_SKONTO - 1,
                IndexUst = SourceContext.Constants.COL_BS_UST - 1,
                AllowZeroValues = Context.WorkbookSettings.AllowZeroValues
            };

            var mon = Convert.ToInt32(Sheet.Split('.', ' ')[0]);
            // jahr is set in CheckData, so this relies on CheckData running first.
            Info.DateFrom = new DateTime(Convert.ToInt32(jahr), mon, 1);
            Info.DateTo = Info.DateFrom.AddMonths(1).AddDays(-1);

            return true;
        }

        protected override bool CanCheckHeader()
        {
            // Only tool versions above 35 carry a header that can be checked.
            return SourceContext.WorkbookSettings.ToolStand > 35;
        }

        protected override bool CheckData()
        {
            try
            {
                jahr = SourceWorksheet.Split('.', ' ')[1];
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }

            return true;
        }

        protected override bool ReadData()
        {
            ImportDataItem = new ImportData();
            // The sheet is unprotected only for reading and protected again in finally, and only
            // if the unprotect took effect.
            using (ISheetWrapper sheet = SourceContext.ExcelLegacyWrapper.FindSheet(SourceWorksheet, SourceContext.Workbook))
            {
                bool sheetSet = sheet.UnprotectSheet(SourceContext.MdtStammdaten.SupportGoBd);
                try
                {
                    object[,] data = sheet.GetData(false, SourceContext.Constants.ROW_BS_START, SourceContext.Constants.COL_AW_END);
                    
                    GetRawData(data);
                    
                    if (SourceContext.WorkbookSettings.ToolStand <= 35)
                    {
                        // Früher war die Überschriftenzeile eine Zeile höher, da die Zeile 3 in der Excel-Datei fehlte.
                        object[,] headerData = sheet.GetData(false, SourceContext.Constants.ROW_BS_START - 1, SourceContext.Constants.COL_AW_END);
                        GetLastHeaderColumn(headerData);
                    }
                }
                finally
                {
                    if (sheetSet)
                    {
                        sheet.ProtectSheet(SourceContext.MdtStammdaten.SupportGoBd);
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
