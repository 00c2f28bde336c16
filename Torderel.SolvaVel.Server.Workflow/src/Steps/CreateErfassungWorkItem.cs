/*
 * Builds one protected entry sheet per month of the client's fiscal year in the context's
 * workbook, writing each sheet's date range, a carried-over balance formula and sort settings. The
 * Excel wrapper is reused from the shared NeuanlageContext or created and stored there. Sheets are
 * chained: each balance cell refers to the previous sheet by its final name. The step fails softly
 * only on COM errors, recording the message instead of rethrowing.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    internal class CreateErfassungWorkItem : StepWorkItem
    {
        private readonly IExcelAccessService excelAccess;
        public CreateErfassungWorkItem(
            NeuanlageContext contextTarget,
            [ServiceDependency] IExcelAccessService excelAccess)
        {
            ContextTarget = contextTarget;

            this.excelAccess = excelAccess;
        }

        /// <summary>
        /// Must be set before the run; every workbook, settings and master-data value is read from
        /// it.
        /// </summary>
        public NeuanlageContext ContextTarget { private get; set; }
        /// <summary>
        /// When true, each new sheet is handed to a SetColumnsWorkItem while events are still
        /// disabled.
        /// </summary>
        public bool Datenuebernahme { get; set; }
        /// <summary>
        /// Dereferenced for each month without a null check, so it must be assigned before the run.
        /// </summary>
        public ProgressWorkItem Progress { private get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var mdtStammdaten = ContextTarget.MdtStammdaten;
                var workbookSettings = ContextTarget.WorkbookSettings;
                var constantsCellIndices = ContextTarget.Constants;
                // The created wrapper is stored back into the context so later steps share the
                // same instance.
                var newWorkbook = ContextTarget.ExcelLegacyWrapper ?? (ContextTarget.ExcelLegacyWrapper = excelAccess.
                    CreateExcelLegacyWrapper(this));

                // The previous screen-updating state is kept and restored in the outer finally,
                // even after a COM error.
                dynamic oldScreenUpdating = newWorkbook.SetScreenUpdating(false, ContextTarget.Workbook.Application);
                try
                {
                    // A missing date becomes DateTime.MinValue here rather than raising an error.
                    var fiscalYearStart = mdtStammdaten.WjBeginn.GetValueOrDefault();
                    var fiscalYearEnd = mdtStammdaten.WjEnde.GetValueOrDefault();
                    // Counts calendar months inclusively: July 2023 to June 2024 gives 12*1 + 6 -
                    // 7 + 1 = 12 sheets.
                    var monthsToCreate =
                        (fiscalYearEnd.Year - fiscalYearStart.Year) * 12 +
                        fiscalYearEnd.Month - fiscalYearStart.Month + 1;
                    
                    string prevSheetName = null;
                    // Holds the start date of the sheet before the current one; the first sheet
                    // gets the fiscal-year start.
                    var lastDateOfPrevSheet = fiscalYearStart;

                    var sortKey = workbookSettings.SKey1;
                    // A sort key outside the COL_BS_START..COL_BS_ENDE range falls back to the
                    // date column.
                    if (sortKey < constantsCellIndices.COL_BS_START ||
                        sortKey > constantsCellIndices.COL_BS_ENDE)
                    {
                        sortKey = constantsCellIndices.COL_AW_DATUM;
                    }
                    var sortColumnName = string.Empty;
                    var sortColumnDataOption = 0;

                    // With no settings list or no matching column, the empty name and option 0 are
                    // written instead.
                    var sortSetting = ContextTarget.SortSettings?.List.Find(item => item.Spalte == sortKey);
                    if (sortSetting != null)
                    {
                        sortColumnName = sortSetting.Name;
                        sortColumnDataOption = sortSetting.DataOption;
                    }

                    // Monatsblätter anlegen
                    for (var m = 1; m < monthsToCreate + 1; m++)
                    {
                        var sheetName = "Blatt_" + m.ToString("D2");
                        var date = fiscalYearStart.AddMonths(m - 1);
                        // Only the first sheet may start mid-month: a year beginning 15.03.2023
                        // gives 15.03.2023, later sheets the 1st.
                        var monthStart = new DateTime(date.Year, date.Month, m == 1 ? fiscalYearStart.Day : 1);
                        
                        var newSheetName = date.ToString("MM.yyyy");
                        Progress.SetCaption($"Bearbeite {sheetName}");
                        using (ISheetWrapper newSheet = newWorkbook.AddSheet(sheetName, ContextTarget.Workbook))
                        {
                            try
                            {
                                // The temporary "Blatt_nn" name is replaced by "MM.yyyy", and this
                                // final name is what the next sheet's formula uses.
                                newSheet.Name = newSheetName;

                                newSheet.UnprotectSheet(mdtStammdaten.SupportGoBd);

                                // Events stay off while cells are written and are switched back on
                                // in the finally below.
                                newWorkbook.SetEnableEvents(false, ContextTarget.Workbook.Application);

                                // Prüfung Jahresende
                                if (prevSheetName != null && IsJanuar(monthStart))
                                {
                                    // At a year change the previous-date cell becomes 1 January of
                                    // the new year, not the December sheet's start.
                                    lastDateOfPrevSheet = new DateTime(monthStart.Year, 1, 1);
                                }

                                // The first sheet starts from the KtoSaldoStart name; later ones
                                // use an R1C1 reference to the same row, two columns right, on the
                                // previous sheet.
                                newSheet.SetFormular(constantsCellIndices.ROW_HD_SALDO, constantsCellIndices.COL_HD_SALDO,
                                    prevSheetName == null
                                        ? "=KtoSaldoStart"
                                        : "='" + prevSheetName + "'!RC[2]");
                                newSheet.SetValue(constantsCellIndices.ROW_DAT_END, constantsCellIndices.COL_DAT_CURRENT,
                                    m == monthsToCreate ? (object)fiscalYearEnd : GetLastDayOf(monthStart));
                                newSheet.SetValue(constantsCellIndices.ROW_DAT_START, constantsCellIndices.COL_DAT_CURRENT, monthStart);
                                newSheet.SetValue(constantsCellIndices.ROW_DAT_START, constantsCellIndices.COL_DAT_PREVIOUS, lastDateOfPrevSheet);
                                newSheet.SetValue(constantsCellIndices.ROW_DAT_MONATJAHR, constantsCellIndices.COL_DAT_MONAT, date.Month.ToString("D2"));
                                newSheet.SetValue(constantsCellIndices.ROW_DAT_MONATJAHR, constantsCellIndices.COL_DAT_JAHR, date.Year);

                                newSheet.SetValue(constantsCellIndices.ROW_HD_SORT, constantsCellIndices.COL_HD_SORTNUM, sortKey);
                                newSheet.SetValue(constantsCellIndices.ROW_HD_SORT, constantsCellIndices.COL_HD_SORTTEXT, sortColumnName);
                                newSheet.SetValue(constantsCellIndices.ROW_HD_SORT, constantsCellIndices.COL_HD_SORTOPT, sortColumnDataOption);

                                if (Datenuebernahme)
                                {
                                    RunUpdateColumns(newSheet);
                                }
                            }
                            finally
                            {
                                newWorkbook.SetEnableEvents(true, ContextTarget.Workbook.Application);
                            }

                            // Jahresübernahme für das letzte Erfassungsblatt einblenden
                            if (m == monthsToCreate)
                            {
                                var shapeName = "Jahresübernahme";
                                newSheet.SetShapeVisibility(shapeName, true);
                            }

                            // Protection is restored after the shape change, since visibility is
                            // set on the still-unprotected sheet.
                            newSheet.ProtectSheet(mdtStammdaten.SupportGoBd);
                            prevSheetName = newSheet.Name;
                        }
                        // Updated after the sheet is disposed, so the next sheet records this
                        // month's start as its previous date.
                        lastDateOfPrevSheet = monthStart;
                    }

                    // Reached only when every sheet was created; a COM error leaves the flag
                    // unset.
                    workbookSettings.Angelegt = true;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only COM exceptions are caught here; any other exception leaves the method
                    // after screen updating is restored.
                    Success = false;
                    Tracer.Error("SolvaVel", ex);
                    Error = ex.Message;
                }
                finally
                {
                    newWorkbook.SetScreenUpdating(oldScreenUpdating, ContextTarget.Workbook.Application);
                }
            }
        }

        private void RunUpdateColumns(ISheetWrapper newSheet)
        {
            using (Tracer.TraceMethod("SolvaVel", this, newSheet))
            {
                // The child work item is disposed after its synchronous run, so it lives only for
                // this one sheet.
                using (var t = WorkItems.AddNew<SetColumnsWorkItem>())
                {
                    t.Sheet = newSheet;
                    t.Context = ContextTarget;
                    t.Run();
                }
            }
        }

        /// <summary>
        /// Letzter Tag des Monats berechnen
        /// </summary>
        /// <param name="stammdatenWjBeginn">Monatsanfang</param>
        /// <returns>Monatsende</returns>
        private object GetLastDayOf(DateTime stammdatenWjBeginn)
        {
            // Example: 15.02.2024 moves to 15.03.2024, then to 01.03.2024, minus one day gives
            // 29.02.2024.
            var stammdatenWjBeginnNext = stammdatenWjBeginn.AddMonths(1);
            return new DateTime(stammdatenWjBeginnNext.Year, stammdatenWjBeginnNext.Month, 1).AddDays(-1);
        }

        private bool IsJanuar(DateTime dt)
        {
            return dt.Month == 1;
        }
    }
}
