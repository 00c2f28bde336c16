/*
 * Writes prepared blocks of cell data into one target worksheet of the running workbook and then
 * finishes off that sheet. When the run starts, a default start row is filled in and the blocks
 * and copy settings go to SetData. SetData unprotects the sheet, turns off events and writes each
 * block that has data for the sheet, restoring event and protection state in finally blocks.
 * Depending on whether the target and the source support GoBd, it then stamps import tags, deletes
 * deleted rows or renumbers rows, before AbschlussBewegungsdaten sorts and refreshes the sheet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.Framework.Diagnostics;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// ContextTarget, CopyBlocks and CopyStructItem must be set before the run; Progress may be
    /// left null, since every use of it is null-checked.
    /// </summary>
    internal class CopyBlocksWorkItem : StepWorkItem
    {
        /// <summary>
        /// Stays null until the first SetImportTag call, after which this guid and dtImportTime are
        /// reused for every later tag written by this instance.
        /// </summary>
        private string importGuid;
        private DateTime dtImportTime;
        public RunningContext ContextTarget { get; set; }
        public ProgressWorkItem Progress { private get; set; }
        public List<Block> CopyBlocks { get; set; }
        public CopyStruct CopyStructItem { get; set; }
        public int StartRow { get; set; }
        public bool SupportsSourceGoBd { get; set; }

        protected override void OnRunStarted()
        {
            // A start row of 0 means none was given, so the workbook's constant for the first data
            // row is used.
            if (StartRow == 0)
            {
                StartRow = ContextTarget.Constants.ROW_BS_START;
            }
            SetData(CopyBlocks, CopyStructItem);
        }

        private void SetData(List<Block> blocks, CopyStruct cs)
        {
            using (Tracer.TraceMethod("SolvaVel", this, blocks, cs))
            {
                using (ISheetWrapper sheetTarget = ContextTarget.ExcelLegacyWrapper.FindSheet(cs.SheetName, ContextTarget.Workbook))
                {
                    if (Progress != null) Progress.SetCaption("Kopiere Daten nach " + cs.SheetName);
                    try
                    {
                        sheetTarget.UnprotectSheet(ContextTarget.MdtStammdaten.SupportGoBd);
                        // SetEnableEvents returns the previous setting, which is kept in calcState
                        // so that the finally block can restore it even if writing fails.
                        bool calcState = ContextTarget.ExcelLegacyWrapper.SetEnableEvents(false, ContextTarget.Workbook.Application);
                        try
                        {
                            foreach (var block in blocks)
                            {
                                // Blocks with no data for this sheet's name are skipped without
                                // error.
                                if (block.DataList.ContainsKey(cs.SheetName))
                                {
                                    var data = block.DataList[cs.SheetName];
                                    // Only a block whose column range covers the split column gets
                                    // the text prefix for that column.
                                    if (block.TargetStart <= ContextTarget.Constants.COL_AW_SPLIT_LFDNR && block.TargetEnd >= ContextTarget.Constants.COL_AW_SPLIT_LFDNR)
                                    {
                                        Tracer.Verbose("SolvaVel",
                                            "Aufteilen-Guid: {0} {1} - {2}", block.TargetStart, block.TargetEnd,
                                            ContextTarget.Constants.COL_AW_SPLIT_LFDNR);
                                        // Converts the sheet column to an array column: with the
                                        // split column at 5, TargetStart at 3 and a lower bound of
                                        // 1, the index is 3, the third array column.
                                        var ouput_index = ContextTarget.Constants.COL_AW_SPLIT_LFDNR - block.TargetStart +
                                                          data.GetLowerBound(1);
                                        for (var ir = data.GetLowerBound(0); ir <= data.GetUpperBound(0); ir++)
                                        {
                                            if (data[ir, ouput_index] != null)
                                            {
                                                // A leading apostrophe makes Excel store the cell as
                                                // text, so the value is not converted to a number or
                                                // date.
                                                data[ir, ouput_index] = "'" + data[ir, ouput_index];
                                            }
                                        }
                                    }
                                    if (block.TargetStart <= ContextTarget.Constants.COL_BS_BEZAHLT && block.TargetEnd >= ContextTarget.Constants.COL_BS_BEZAHLT)
                                    {
                                        var ouput_index = ContextTarget.Constants.COL_BS_BEZAHLT - block.TargetStart + data.GetLowerBound(1);
                                        for (var ir = data.GetLowerBound(0); ir <= data.GetUpperBound(0); ir++)
                                        {
                                            if (data[ir, ouput_index] != null)
                                            {
                                                DateTime timeParsed;
                                                // Only values that parse as a DateTime get the
                                                // apostrophe, and other values in the column are
                                                // written unchanged.
                                                if (DateTime.TryParse((data[ir, ouput_index] ?? "").ToString(), out timeParsed))
                                                {
                                                    data[ir, ouput_index] = "'" + data[ir, ouput_index];
                                                }
                                            }
                                        }
                                    }
                                    // The whole array is written in one call, anchored at StartRow
                                    // and the block's first target column.
                                    sheetTarget.SetValue2Data(ContextTarget.MdtStammdaten.SupportGoBd, StartRow, block.TargetStart, data);
                                }
                            }
                            sheetTarget.SetValue(ContextTarget.Constants.ROW_HD_LFD, ContextTarget.Constants.COL_HD_LFD, cs.MaxLfdNr);
                            // Import tags are written only when the target supports GoBd and the
                            // source does not.
                            if (ContextTarget.MdtStammdaten.SupportGoBd && !this.SupportsSourceGoBd)
                            {
                                this.SetImportTag(cs, sheetTarget);
                            }
                        }
                        finally
                        {
                            ContextTarget.ExcelLegacyWrapper.SetEnableEvents(calcState, ContextTarget.Workbook.Application);
                        }
                        // This is the reverse case. It runs after events are restored but while
                        // the sheet is still unprotected, and only for a tool level of at least
                        // 34.
                        if (!ContextTarget.MdtStammdaten.SupportGoBd && SupportsSourceGoBd)
                        {
                            if (ContextTarget.WorkbookSettings.ToolStand >= 34)
                            {
                                ContextTarget.ExcelLegacyWrapper.DeleteDeletedRows(ContextTarget, sheetTarget);
                            }
                        }
                    }
                    finally
                    {
                        // Protection is restored even when writing throws, before any later step
                        // runs.
                        sheetTarget.ProtectSheet(ContextTarget.MdtStammdaten.SupportGoBd);
                    }
                    if (!ContextTarget.MdtStammdaten.SupportGoBd)
                    {
                        // Renumbering runs only for targets without GoBd support, after the sheet
                        // has been protected again.
                        ContextTarget.ExcelLegacyWrapper.UpdateLaufendeNummer(ContextTarget.Workbook, sheetTarget);
                    }
                    this.AbschlussBewegungsdaten(cs, sheetTarget);
                }
            }
        }

        /// <summary>
        /// Sorts and validates the sheet, refreshes status and line heights, then selects the next
        /// row. InvalidOperationException and COMException are logged and swallowed so that the
        /// step still completes, while other exceptions propagate.
        /// </summary>
        private void AbschlussBewegungsdaten(CopyStruct cs, ISheetWrapper sheetTarget)
        {
            using (Tracer.TraceMethod("SolvaVel", this, cs, sheetTarget))
            {
                try
                {
                    if (Progress != null) Progress.SetCaption("Sortiere Daten  " + cs.SheetName);
                    ContextTarget.ExcelLegacyWrapper.SortierenUndValidieren(ContextTarget.Workbook, sheetTarget, String.Empty);
                    if (Progress != null) Progress.SetCaption("Aktualisiere Status  " + cs.SheetName);
                    ContextTarget.ExcelLegacyWrapper.UpdateStatusColumn(ContextTarget.Workbook, sheetTarget);
                    if (Progress != null) Progress.SetCaption("Aktualisiere Zeilenhöhe  " + cs.SheetName);
                    ContextTarget.ExcelLegacyWrapper.UpdateLineHeights(ContextTarget.Workbook, sheetTarget);
                    sheetTarget.SelectNextRow(this.StartRow, ContextTarget.Constants.COL_BS_ENDE, ContextTarget.Constants.COL_BS_FIRST);
                    return;
                }
                catch (InvalidOperationException e)
                {
                    Tracer.Error("SolvaVel", e);
                    return;
                }
                catch (COMException e)
                {
                    Tracer.Error("SolvaVel", e);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the block of cells from StartRow over cs.MaxLines rows, from the import guid
        /// column to the import date column, fills the first two columns and writes the block back.
        /// Nothing is written if GetRangeData returns null.
        /// </summary>
        private void SetImportTag(CopyStruct cs, ISheetWrapper sheetTarget)
        {
            if (importGuid == null)
            {
                // The "B" format gives the guid wrapped in braces.
                importGuid = Guid.NewGuid().ToString("B");
                dtImportTime = System.DateTime.Now;
            }
            var data = sheetTarget.GetRangeData(ContextTarget.MdtStammdaten.SupportGoBd, StartRow, ContextTarget.Constants.COL_AW_IMPORT_GUID, cs.MaxLines, ContextTarget.Constants.COL_AW_DAT_IMPORT);
            if (data != null)
            {
                for (var ir = data.GetLowerBound(0); ir < data.GetUpperBound(0) + data.GetLowerBound(0); ir++)
                {
                    // The first array column receives the guid and the column next to it receives
                    // the import time.
                    data[ir, data.GetLowerBound(1)] = importGuid;
                    data[ir, data.GetLowerBound(1) + 1] = dtImportTime;
                }
                sheetTarget.SetValue2Data(ContextTarget.MdtStammdaten.SupportGoBd, StartRow, ContextTarget.Constants.COL_AW_IMPORT_GUID, data);
            }
        }
    }
}
