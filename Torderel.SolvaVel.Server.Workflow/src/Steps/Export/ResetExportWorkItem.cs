/*
 * Clears the export tracking of rows on the first export target's sheet whose export date matches
 * one of that target's ExportDates. The export-date through export-status block is read into an
 * array, matching rows are blanked in the array, and the whole array is written back in one call.
 * Each matching row's status cell is colored as locked. For workbooks with ToolStand below 38,
 * each matching row is also passed to LockLineWorkItem. Screen updating and sheet protection are
 * restored only when this item changed them.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Torderel.SolvaVel.Server.Workflow.Utils;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// Resets some exporttracking fields for the line items
    /// </summary>
    internal class ResetExportWorkItem : UIWorkItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets the export.
        /// </summary>
        /// <value>The export.</value>
        public ExportOutput Export { get; set; }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        public RunningContext Context { get; set; }
        #endregion

        #region Event handler

        /// <summary>
        /// Called when the WorkItem started.
        /// </summary>
        protected override void OnRunStarted()
        {
            // With no targets, the method returns before touching Excel.
            if (Export.Targets == null || Export.Targets.Count == 0) return;

            // Only the first target is used. If it is not an ExportOutputTarget, nothing is reset.
            ExportOutputTarget etarget = Export.Targets[0] as ExportOutputTarget;
            if (etarget == null) return;

            // The returned flag controls whether screen updating is turned back on at the end.
            var screenupdating = Context.ExcelLegacyWrapper.SetScreenUpdating(false, Context.ExcelLegacyWrapper.GetApplication());

            using (ISheetWrapper sh = Context.ExcelLegacyWrapper.FindSheet(etarget.SheetName, Context.Workbook))
            {
               
                var unprotect = sh.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);

                var data = sh.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START,
                                                    Context.Constants.COL_AW_DAT_EXPORTED,
                                                    Context.Constants.COL_AW_EXPORTSTATUS);
                for (int i = data.GetLowerBound(0); i <= data.GetUpperBound(0); i++)
                {
                    // The lower-bound column holds the export date, the first column requested.
                    var o = data[i, data.GetLowerBound(1)];
                    if (o != null)
                    {
                        // Rows whose value gives DateTime.MinValue are skipped.
                        System.DateTime date = Utilities.GetDate(o);
                        if (date != System.DateTime.MinValue)
                        {
                            // The match is exact and includes the time of day.
                            var exportdate = etarget.ExportDates.Find(item => item.Exportdatum == date);
                            if (exportdate != null)
                            {
                                // Blanks the export date and the column after it. These changes
                                // stay in the array until SetValue2Data writes it back.
                                data[i,data.GetLowerBound(1)] = "";
                                data[i, data.GetLowerBound(1) + 1] = "";
                                // Maps the array index to the sheet row. For example, with a lower
                                // bound of 1, a start row of 10 and i = 3, the row is 10 + 2 = 12.
                                sh.SetInteriorColor(Context.Constants.ROW_BS_START + (i - data.GetLowerBound(0)), Context.Constants.COL_BS_STATUS, Context.Constants.COLOR_LOCKED);
                                // A missing ToolStand counts as 0, so the per-row lock also runs
                                // in that case.
                                if (Context.WorkbookSettings.ToolStand.GetValueOrDefault() < 38)
                                {
                                    // The child work item is disposed right after Run for each
                                    // row.
                                    using (var lockliner = WorkItems.AddNew<LockLineWorkItem>())
                                    {
                                        lockliner.Context = Context;
                                        lockliner.Row = Context.Constants.ROW_BS_START + (i - data.GetLowerBound(0));
                                        lockliner.SheetName = etarget.SheetName;
                                        lockliner.Run();
                                    }
                                }
                            }
                        }
                    }
                }

                // Writes the whole block back, unchanged rows included, starting at the
                // export-date column.
                sh.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DAT_EXPORTED, data, true);


                if (unprotect) sh.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
            }
            if (screenupdating) Context.ExcelLegacyWrapper.SetScreenUpdating(true, Context.ExcelLegacyWrapper.GetApplication());
        }
        #endregion
    }
}
