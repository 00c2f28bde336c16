/*
 * Builds a summary for one month sheet and appends it to Months, with its total, exported and open
 * booking rows. Months is not created here, so it must be set before the first DoWork call. For
 * the active sheet the summary also becomes SelectedMonth, and ListExports is rebuilt from the
 * distinct export dates found in the export-date column. The sheet is unprotected for reading and
 * is protected again only if this call removed the protection.
 */
using Torderel.Framework.Diagnostics;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	/// <summary>
	/// Implementation of the WorkItem "ReadMonthsForExport".
	/// </summary>
	internal class ReadMonthsForExport : BaseReadMonthsWorkItem
	{

        #region Properties

        /// <summary>
        /// Gets or sets the list of all existing exports in this month. Currently only relevant if only one month is selected.
        /// </summary>
        /// <value>The list exports.</value>
	    [CanBeNull]
        public System.Collections.Generic.List<RedoExport> ListExports { get; set; }

        /// <summary>
        /// Gets or sets the months.
        /// </summary>
        /// <value>The months.</value>
        public System.Collections.Generic.List<ExportMonth> Months { get; set; }

        /// <summary>
        /// Gets or sets the selected month.
        /// </summary>
        /// <value>The selected month.</value>
        public ExportMonth SelectedMonth { get; set; }

        #endregion

        #region Event handler

	    /// <summary>
	    /// Called when the work item starts
	    /// </summary>
	    /// <param name="sheet">Name of the sheet.</param>
	    public override void DoWork(string sheet)
		{
			// The using block disposes the sheet wrapper once reading is done.
			using (ISheetWrapper sh = Context.ExcelLegacyWrapper.FindSheet(sheet, Context.Workbook))
			{
				sh.Activate();
                // True only if this call removed the protection. Only then is the sheet protected
                // again after reading, so its earlier protection state is kept.
                var unprotect = sh.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
                int lastRow = sh.LastUsedRow(Context.Constants.ROW_BS_START, Context.Constants.COL_BS_ENDE);
				// The row just before the data start, so that lastRow - firstRow counts data rows.
				// For example, with a start row of 10 and a last used row of 14, the count is 14 -
				// 9 = 5. If no row past the start is used, no summary is added.
				int firstRow = Context.Constants.ROW_BS_START - 1;
				if (lastRow > firstRow)
				{
					ExportMonth monat = new ExportMonth();

                    if (Context.MdtStammdaten.SupportGoBd)
                    {
                        // With GoBD support, only rows whose deleted status is 0 or 3 count toward
                        // the total. Rows with any other status are left out.
                        monat.Gesamt =
                            sh.CountIf(Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DELETED_STATUS, "=0") +
                            sh.CountIf(Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DELETED_STATUS, "=3");
                    }
                    else
                    {
                        // Without GoBD support, every used row from the start row counts.
                        monat.Gesamt = lastRow - firstRow;
                    }

					monat.Monat = sheet;
					// CountA counts the non-empty cells in the export-date column, so any row with
					// a value there counts as exported.
					monat.Exportiert = sh.CountA(Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DAT_EXPORTED);
					// For example, 5 rows in total with 2 exported leaves 3 open.
					monat.Offen = monat.Gesamt - monat.Exportiert;

					Months.Add(monat);
					// The sheet name passed in is compared with ActiveSheet here. The wrapper's
					// own Name is compared on the next line before the exports are read.
					if (sheet == ActiveSheet) SelectedMonth = monat;
					// ReSharper disable PossibleNullReferenceException
                    if (sh.Name.Equals(ActiveSheet)) ReadExported(sh);
					// ReSharper restore PossibleNullReferenceException
                }

                if (unprotect) sh.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
			}
		}

	    /// <summary>
	    /// Replaces ListExports on each call. If GetData returns null, the list stays empty.
	    /// </summary>
	    private void ReadExported(ISheetWrapper sh)
        {
            ListExports = new System.Collections.Generic.List<RedoExport>();

            // First and last column are the same, so only the export-date column is read.
            object[,] values = sh.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DAT_EXPORTED, Context.Constants.COL_AW_DAT_EXPORTED);
            if (values != null)
            {
                var tempDate = new System.Collections.Generic.List<System.DateTime>();
                for (int i = values.GetLowerBound(0); i <= values.GetUpperBound(0); i++)
                {
                    // The last column index of the array is the single column that was requested.
                    var o = values[i, values.GetUpperBound(1)];
                    if (o != null)
                    {
                        System.DateTime date = System.DateTime.MinValue;
                        // Excel may return dates as OLE Automation doubles, which FromOADate
                        // converts. Values that are neither double nor DateTime stay at MinValue
                        // and are skipped.
                        if (o is double)
                        {
                            date = System.DateTime.FromOADate((double)o);
                        }
                        else if (o is System.DateTime)
                        {
                            date = (System.DateTime)o;
                        }

                        // tempDate removes duplicates, so each distinct date gives one RedoExport.
                        // DateTime equality includes the time of day, so two exports on the same
                        // day at different times give two entries.
                        if (date > System.DateTime.MinValue && !tempDate.Contains(date))
                        {
                            tempDate.Add(date);
                            RedoExport x = new RedoExport
                                {
                                    Sheet = ActiveSheet,
                                    Exportdatum = date,
                                };
                            ListExports.Add(x);
                        }
                    }
                }
            }
        }
		#endregion
	}
}
