/*
 * Locks or unlocks the input cells of one data-entry row in a named worksheet, running as a UI
 * work item. OnRunStarted checks that a context and a row are set, turns screen updating off,
 * calls Check and then restores the earlier screen-updating setting. Check reads the row's values
 * from COL_BS_START to COL_AW_END into an array. When unlocking, the row's status and date columns
 * can end the work early and leave the row unchanged. Otherwise Check walks the booking columns
 * and sets the colour and lock state of each cell, with some columns skipped or tied to workbook
 * options.
 */
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.Framework.PresentationModel;
using System;

namespace Torderel.SolvaVel.Server.Workflow.Utils
{
    /// <summary>
    /// Sperrt Eingabezeile der Datenerfassung
    /// </summary>
    internal class LockLineWorkItem : UIWorkItem
    {
        public RunningContext Context { get; set; }

        /// <summary>
        /// Worksheet row to change; zero is rejected, but other values are not range-checked here.
        /// </summary>
        public int Row { get; set; }

        public string SheetName { get; set; }

        /// <summary>
        /// True locks the row's cells, false unlocks them, and false also turns on the status
        /// checks in Check.
        /// </summary>
        public Boolean DoLock { get; set; }

        protected override void OnRunStarted()
        {
            if (Context == null)
                throw new SolvaVelException("Kein Kontext");
            
            if (Row == 0)
                throw new SolvaVelException("Keine Zeile");
            
            bool screenUpdating = Context.ExcelLegacyWrapper.SetScreenUpdating(false);
            Check();
            Context.ExcelLegacyWrapper.SetScreenUpdating(screenUpdating);
        }

        private void Check()
        {
            using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(SheetName, Context.Workbook))
            {
                object[,] EingabezeileZelle;
                Int32 EingabezeileLowerBound;
                Int32 EingabezeileUpperBound;

                //
                // Zeile zwischen MIN und MAX Zeile ?
                // Vor Aufruf der Methode nachsehen	
                //
                EingabezeileZelle = sheet.GetRangeData(Context.MdtStammdaten.SupportGoBd, Row, Context.Constants.COL_BS_START, Row,
                                                        Context.Constants.COL_AW_END, false);
                // This offset turns a sheet column number into an array column index. For example,
                // with COL_BS_START 3 and an array lower bound of 1, the offset is 2, so sheet
                // column 5 is read from array index 3.
                EingabezeileLowerBound = Context.Constants.COL_BS_START - EingabezeileZelle.GetLowerBound(1);
                // The range covers only the single row Row, so the upper bound of dimension 0 is
                // the index of that one row.
                EingabezeileUpperBound = EingabezeileZelle.GetUpperBound(0);

                if (!DoLock)
                {
                    // The import-status column is shifted by the array's lower bound, and so are
                    // the exported, checked and deleted columns below.
                    object wert = EingabezeileZelle[EingabezeileUpperBound, Context.Constants.COL_AW_IMPORT_STATUS - EingabezeileLowerBound];
                    // An empty cell does not stop the unlock. A value that Convert.ToInt32 cannot
                    // convert makes it throw.
                    if (wert != null && Convert.ToInt32(wert) == 0)
                    {
                        // Der Buchungssatz wurde nicht importiert => Zeile darf gesperrt bleiben
                        return;
                    }

                    // Any date other than DateTime.MinValue counts as set.
                    if (Utilities.GetDate(EingabezeileZelle[EingabezeileUpperBound, Context.Constants.COL_AW_DAT_EXPORTED - EingabezeileLowerBound]) != DateTime.MinValue)
                    {
                        // Der Buchungssatz wurde exportiert => Zeile bleibt gesperrt
                        return;
                    }

                    if (Utilities.GetDate(EingabezeileZelle[EingabezeileUpperBound, Context.Constants.COL_AW_DAT_CHECKED - EingabezeileLowerBound]) != DateTime.MinValue)
                    {
                        // Der Buchungssatz wurde kontrolliert => Zeile bleibt gesperrt
                        return;
                    }

                    wert = EingabezeileZelle[EingabezeileUpperBound, Context.Constants.COL_AW_DELETED_STATUS - EingabezeileLowerBound];
                    if (wert != null && Convert.ToInt32(wert) == 0)
                    {
                        // Der Buchungssatz ist nicht gelöscht => Zeile darf gesperrt bleiben
                        return;
                    }
                }

                SheetConstants constants = Context.Constants;
                // Each cell is written only when its lock state differs from DoLock, which avoids
                // needless writes to the sheet.
                for (int i = Context.Constants.COL_BS_FIRST; i <= Context.Constants.COL_BS_ENDE; i++)
                {
                    if (i == constants.COL_BS_BESTAND ||
                        i == constants.COL_BS_BEZAHLT)
                    {
                        // The BESTAND and BEZAHLT columns are never changed by this loop.
                        continue;
                    }
                    else if (i == constants.COL_BS_SKONTO)
                    {
                        // The Skonto cell is changed only when the workbook's Skonto column option
                        // is on.
                        if (Context.WorkbookSettings.OptSpalteSkonto)
                        {
                            if (sheet.CellLocked(Row, Context.Constants.COL_BS_SKONTO) != DoLock)
                            {
                                sheet.SetCellColorAndLocked(Row, Context.Constants.COL_BS_SKONTO,
                                    Context.Constants.COLOR_STANDARD, DoLock);
                            }
                        }
                    }
                    else if (i == constants.COL_BS_GEGENKTO ||
                        i == constants.COL_BS_B ||
                        i == constants.COL_BS_U)
                    {
                        if (sheet.CellLocked(Row, i) != DoLock)
                        {
                            sheet.SetCellColorAndLocked(Row, i,
                                                    Context.Constants.COLOR_STANDARD, DoLock);
                        }
                    }
                    else if (i == constants.COL_BS_UST)
                    {
                        if (sheet.CellLocked(Row, i) != DoLock)
                        {
                            sheet.SetCellColorAndLocked(Row, i,
                                                    Context.Constants.COLOR_STANDARD, DoLock);
                        }
                    }
                    else if (sheet.CellLocked(Row, i) != DoLock)
                    {
                        sheet.SetCellColorAndLocked(Row, i, Context.Constants.COLOR_STANDARD, DoLock);
                    }
                }

                // When the Gegenkonto option is on, these three cells are always written with the
                // standard colour and DoLock, even if their lock state already matches.
                if (Context.WorkbookSettings.OptSpalteGegenkonto)
                {
                    sheet.SetCellColorAndLocked(Row, Context.Constants.COL_BS_GEGENKTO, Context.Constants.COLOR_STANDARD, DoLock);
                    sheet.SetCellColorAndLocked(Row, Context.Constants.COL_BS_B, Context.Constants.COLOR_STANDARD, DoLock);
                    sheet.SetCellColorAndLocked(Row, Context.Constants.COL_BS_U, Context.Constants.COLOR_STANDARD, DoLock);
                }
            }
        }
    }
}
