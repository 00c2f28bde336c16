/*
 * Writes imported Textzeile rows into the workbook's text-template sheet or cost-center sheet and
 * builds a summary in Message. OnRunStarted picks the sheet and range bounds through Init and
 * reads the existing rows as ';'-joined strings. It then filters the incoming Rows in
 * DeleteExistingRows, fills a range array in FillData, and writes it back with one SetValue2Data
 * call. With Overwrite the new rows replace the block from its first row; otherwise they are
 * appended after the existing rows, and exact duplicates are skipped and counted in CountExisting.
 */
using System.Collections.Generic;

using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.PresentationModel;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText {
    internal class MergeRowsWorkitem : UIWorkItem {
        private int colend;
        private int colstart;
        private int rowstart;
        private string sheetName;
        public RunningContext Context { private get; set; }
        public int CountImports { get; private set; }
        public int CountExisting { get; set; }
        public SetupHeaderColumns HeaderColumns { private get; set; }
        public bool Overwrite { private get; set; }
        public List<Textzeile> Rows { private get; set; }
        public bool Textvorlagen { private get; set; }
        public string Message { get; set; }

        protected override void OnRunStarted()
        {
            Init();
            Message = string.Empty;
            // The sheet wrapper is disposed when this block ends, after the write.
            using(ISheetWrapper textSheetSource = Context.ExcelLegacyWrapper.FindSheet(sheetName, Context.Workbook)) {
                List<string> zeilenSource = ReadExistingRows(textSheetSource);
                List<Textzeile> liste = DeleteExistingRows(zeilenSource, textSheetSource);

                object[,] newRangedata = FillData(liste, zeilenSource, textSheetSource);
                textSheetSource.SetValue2Data(Context.MdtStammdaten.SupportGoBd,
                    rowstart, colstart, newRangedata, false);
            }
            Message += string.Format("Es wurden {0} Datensätze importiert", CountImports);
            if (CountExisting > 0) {
                Message += "\n" + string.Format(" - {0} Datensätze waren bereits vorhanden", CountExisting);
            }
        }

        private List<Textzeile> DeleteExistingRows(List<string> zeilenSource, ISheetWrapper textSheetSource)
        {
            List<Textzeile> liste = new List<Textzeile>();
            foreach (Textzeile row in Rows) {             
                //Wenn ein Text bereits existiert wird dieser überschrieben. Ansonsten ignoriert.
                if (Overwrite || !zeilenSource.Contains(row.ToString())) {
                    liste.Add(row);
                } else {
                    CountExisting ++;
                }
            }
            // When overwriting with fewer rows than before, the old block is cleared first so no
            // old rows remain below the new ones; for example, 5 existing rows and 3 new ones
            // clear from rowstart to rowstart+5.
            if(Overwrite && liste.Count < zeilenSource.Count) {
                textSheetSource.ClearContents(rowstart, colstart, zeilenSource.Count + rowstart, colend);
            }
            return liste;
        }

        private object[,] FillData(List<Textzeile> liste, List<string> zeilenSource, ISheetWrapper textSheetSource)
        {
            object[,] newRangedata = GetNewRangedata(liste, zeilenSource, textSheetSource);
            // Example without Overwrite: 3 existing and 2 new rows give a 5-row array, and writing
            // starts at its fourth row, so the existing values read into the array are kept.
            int start = Overwrite ? newRangedata.GetLowerBound(0) : newRangedata.GetLowerBound(0) + zeilenSource.Count;
            foreach(Textzeile textZeile in liste) {
                CountImports++;
                object[] values = textZeile.Data;
                for(int j = values.GetLowerBound(0); j <= values.GetUpperBound(0); j++) {
                    newRangedata[start, j + newRangedata.GetLowerBound(1)] = values[j];
                }
                start++;
            }
            return newRangedata;
        }

        private object[,] GetNewRangedata(List<Textzeile> liste, List<string> zeilenSource, ISheetWrapper textSheetSource)
        {
            int ende = Overwrite ? liste.Count : liste.Count + zeilenSource.Count;
            return textSheetSource.GetRangeData(Context.MdtStammdaten.SupportGoBd,
                rowstart, colstart, ende + rowstart - 1, colend);
        }

        private void Init()
        {
            sheetName = Textvorlagen ? Context.Constants.TAB_TEXTE : Context.Constants.TAB_KOST;
            rowstart = Textvorlagen ? Context.Constants.ROW_TXT_START : Context.Constants.ROW_KOST_START;
            colend = Textvorlagen ? Context.Constants.COL_TXT_END : Context.Constants.COL_KOST_END;
            colstart = Textvorlagen ? Context.Constants.COL_TXT_START : Context.Constants.COL_KOST_START;
        }
        
        private List<string> ReadExistingRows(ISheetWrapper textSheetSource)
        {
            List<string> zeilenSource = new List<string>();
            // Each existing row is rebuilt as a Textzeile so its ToString has the same form as the
            // incoming rows; SetData throws if the range is wider than the layout.
            object[,] rangedData = textSheetSource.GetRangeData(Context.MdtStammdaten.SupportGoBd,
                rowstart, colstart, -1, colend);
            if(rangedData != null) {
                for(int row = rangedData.GetLowerBound(0); row <= rangedData.GetUpperBound(0); row++) {
                    Textzeile textzeile = new Textzeile(HeaderColumns);
                    for(int i = rangedData.GetLowerBound(1); i <= rangedData.GetUpperBound(1); i++) {
                        textzeile.SetData(i - rangedData.GetLowerBound(1), rangedData[row, i]);
                    }
                    zeilenSource.Add(textzeile.ToString());
                }
            }
            return zeilenSource;
        }
        
    }
}
