/*
 * Writes text from an import into a worksheet, either one value into one cell or the fields of a
 * text template across one booking row. OnRunStarted picks the path from
 * WriteTextParameters.WriteSingleValue. Both paths look up the sheet by name in Context.Workbook
 * and dispose the wrapper when done, so Context and WriteTextParameters must be assigned before
 * the run starts. The row path sets the "ToolDatenImport" workbook setting and lifts sheet
 * protection while it writes, then clears the setting and restores protection in a finally block.
 */
using System;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText
{
    internal class WriteTextWorkItem : UIWorkItem
    {
        /// <summary>
        /// Supplies the workbook, the sheet lookup, the column constants and the settings that
        /// decide which cells may be written.
        /// </summary>
        internal RunningContext Context { private get; set; }

        internal WriteTextParams WriteTextParameters { private get; set; }

        protected override void OnRunStarted()
        {
            if (WriteTextParameters.WriteSingleValue)
            {
                WriteValue();
            }
            else
            {
                WriteRow();
            }
        }

        private void WriteRow()
        {
            var accessExcel = Services.Get<IExcelAccessService>(true);
            accessExcel.WriteSingleSetting("ToolDatenImport", true, Context.Workbook, this);

            using (ISheetWrapper sh = Context.ExcelLegacyWrapper.FindSheet(WriteTextParameters.WorksheetName, Context.Workbook))
            {
                // The result tells whether the sheet was protected, so the finally block
                // re-protects it only in that case.
                var protectedSheet = sh.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
                // When false, every column of the template is written. When true, the Gegenkonto,
                // Kost1 and Kost2 columns are written only if their option is on, and WriteText
                // also skips any locked cell.
                var nopLocked = Context.WorkbookSettings.NopOnLocked ?? default(bool);
                try
                {
                    // A cash template is tried first and returns early, so the goods check below
                    // never runs for it. If RowValue is neither type, nothing is written, but the
                    // finally block still runs.
                    var textKasse = WriteTextParameters.RowValue as TextvorlagenKasseObject;
                    if (textKasse != null)
                    {
                        if (!nopLocked || Context.WorkbookSettings.OptSpalteGegenkonto)
                        {
                            // Passing true as konto makes WriteText store the value only as a
                            // positive integer.
                            WriteText(sh, textKasse.Gegenkonto, WriteTextParameters.Row, Context.Constants.COL_BS_GEGENKTO, true);
                        }
                        WriteText(sh, textKasse.Buchungstext, WriteTextParameters.Row, Context.Constants.COL_BS_TEXT, false);
                        if (!nopLocked || (Context.WorkbookSettings.OptSpalteKost1 ?? false))
                        {
                            WriteText(sh, textKasse.Kost1, WriteTextParameters.Row, Context.Constants.COL_BS_KOST1, false);
                        }
                        if (!nopLocked || (Context.WorkbookSettings.OptSpalteKost2 ?? false))
                        {
                            WriteText(sh, textKasse.Kost2, WriteTextParameters.Row, Context.Constants.COL_BS_KOST2, false);
                        }
                        return;
                    }
                    var textWare = WriteTextParameters.RowValue as TextvorlagenWareObject;
                    if (textWare != null)
                    {
                        WriteText(sh, textWare.Konto, WriteTextParameters.Row, Context.Constants.COL_BS_KONTO, true);
                        if (!nopLocked || Context.WorkbookSettings.OptSpalteGegenkonto)
                        {
                            WriteText(sh, textWare.Gegenkonto, WriteTextParameters.Row, Context.Constants.COL_BS_GEGENKTO, true);
                        }
                        WriteText(sh, textWare.Text, WriteTextParameters.Row, Context.Constants.COL_BS_NAMEORT, false);
                        WriteText(sh, textWare.Warenart, WriteTextParameters.Row, Context.Constants.COL_BS_WARENART, false);
                        if (!nopLocked || (Context.WorkbookSettings.OptSpalteKost1 ?? false))
                        {
                            WriteText(sh, textWare.Kost1, WriteTextParameters.Row, Context.Constants.COL_BS_KOST1, false);
                        }
                        if (!nopLocked || (Context.WorkbookSettings.OptSpalteKost2 ?? false))
                        {
                            WriteText(sh, textWare.Kost2, WriteTextParameters.Row, Context.Constants.COL_BS_KOST2, false);
                        }
                    }
                }
                finally
                {
                    accessExcel.WriteSingleSetting("ToolDatenImport", false, Context.Workbook, this);

                    if (protectedSheet)
                    {
                        sh.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                    }
                }
            }
        }

        /// <summary>
        /// Each check that fails leaves the cell untouched. The checks run in order: locked cells
        /// when nopLocked is set, blank input when empty values must not overwrite, then cells that
        /// already hold text.
        /// </summary>
        private void WriteText(ISheetWrapper sh, string value, int row, int column, bool konto)
        {
            var nopLocked = Context.WorkbookSettings.NopOnLocked ?? default(bool);
            var noOverwriteWithEmpty = Context.WorkbookSettings.NoOverwriteWithEmpty ?? default(bool);
            var overwriteFields = Context.WorkbookSettings.OverwriteFields;

            var locked  = sh.CellLocked(row, column);
            if (locked && nopLocked)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(value) && noOverwriteWithEmpty)
            {
                return;
            }

            var targetValue = sh.GetValue(row, column);
            // A filled cell is replaced only if OverwriteFields is set or the column equals
            // ColumnRange. For example, a cell holding "4400" with OverwriteFields false is kept,
            // unless it lies in the ColumnRange column.
            if (targetValue != null && 
                (!string.IsNullOrEmpty(targetValue.ToString()) && !overwriteFields && 
                    (column != WriteTextParameters.ColumnRange)))
            {
                return;
            }

            // This is reached for a locked cell only when nopLocked is false. The cell is changed
            // with UnlockCell(false) for the write and changed back with UnlockCell(true) after
            // it.
            if (locked)
            {
                sh.UnlockCell(row, column, false);
            }
            // For account columns, "1200" is stored as the number 1200, while "0", "-5" or "abc"
            // leave the cell unchanged. An empty value with noOverwriteWithEmpty false takes the
            // else branch and is written as it is.
            if (konto && (!string.IsNullOrEmpty(value) || noOverwriteWithEmpty))
            {
                int number;
                if (Int32.TryParse(value, out number) && number > 0)
                {
                    sh.SetValue(row, column, number);
                }
            }
            else
            {
                sh.SetValue(row, column, value);
            }

            if (locked)
            {
                sh.UnlockCell(row, column, true);
            }
        }
        
        /// <summary>
        /// Writes SingleValue directly, with no check for locks, protection or existing content.
        /// </summary>
        private void WriteValue()
        {
            using (ISheetWrapper sh = Context.ExcelLegacyWrapper.FindSheet(WriteTextParameters.WorksheetName, Context.Workbook))
            {
                sh.SetValue(WriteTextParameters.Row, WriteTextParameters.Column, WriteTextParameters.SingleValue);
            }
        }
    }
}
