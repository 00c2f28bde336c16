/*
 * Reads booking rows from the data sheets of the open workbook, merges and sorts them in a
 * ReportData, then opens a separate report workbook and writes header values, rows, dates, status
 * columns and a running balance into it. DoWork reads with Excel events and screen updating
 * switched off and restores them before DoBericht writes. DoBericht opens the report through
 * OpenBerichtWorkItem and stores its context in BerichtContext, which every later write uses.
 * Subclasses supply the data sheet names, the info text and the start and end dates. AfterWork
 * checks the outcome and runs the report's header/footer macro, and OnTerminated releases the
 * report workbook COM object.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.EntryPoints;
using Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter;
using System.Collections.Generic;
using System.Globalization;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Report
{
    /// <summary>
    /// Base for concrete reports; a subclass must set StartDate and EndDate in ReadStartEndDate,
    /// because TakeData copies them into ReportData right after that call.
    /// </summary>
    abstract class BaseReportWorkItem : ProgressServerWorkflowWorkItem
    {
        /// <summary>
        /// Sheet names used in the report workbook: Kasse or Ware receives the rows depending on
        /// IsKasse, Eintragungen receives the header values, and Cover is hidden.
        /// Druckeinstellungen is also looked up in the source workbook to read the print settings.
        /// </summary>
        private const string TabReportKasse = "Kasse";
        private const string TabReportStamm = "Eintragungen";
        private const string TabReportWare = "Ware";
        private const string TabReportPrintsets = "Druckeinstellungen";
        private const string TabReportCover = "Cover";
        private const string TabReportGrafik = "Grafik";

        /// <summary>
        /// Here it only suppresses the graphics caption; SetupHeaderFooter also passes it to the
        /// report macro.
        /// </summary>
        public bool NoGraphics { get; set; }

        /// <summary>
        /// Any non-empty value makes AfterWork return before its checks and before the
        /// header/footer macro runs.
        /// </summary>
        public string Error { get; set; }

        public List<string> AllSheets { protected get; set; }

        /// <summary>
        /// Null until OpenBericht runs; it is set from the opening work item even when opening
        /// fails.
        /// </summary>
        private RunningContext BerichtContext { get; set; }

        public List<string> SheetsWithData { protected get; set; }

        protected DateTime EndDate { get; set; }

        /// <summary>
        /// Set in PasteData and read by SetSheetsVisible and SetActive, so PasteData has to run
        /// before them.
        /// </summary>
        private string sheetName;

        /// <summary>
        /// Reset to null at the start of DoWork and filled by TakeData; AfterWork throws while it
        /// is still null.
        /// </summary>
        private ReportData reportData;

        protected DateTime StartDate { get; set; }

        public bool Success { get; set; }
        /// <summary>
        /// Null when no report was opened or after ClearWorkbook.
        /// </summary>
        public object BerichtWorkbook => BerichtContext?.Workbook;


        #region OnTerminated
        /// <summary>
        /// Releases the report workbook's COM reference. Any exception during the release is
        /// ignored so that termination continues.
        /// </summary>
        protected override void OnTerminated()
        {
            try
            {
                if (BerichtContext != null)
                { 
                    if (BerichtContext.Workbook != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(BerichtContext.Workbook);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Erstellung des Berichtes
        /// Aufbereiten der Stammdaten
        /// Herausfinden der Daten
        /// Sortierung
        /// Einfügen in Bericht
        /// Setzen der Properties
        /// </summary>
        protected override void DoWork()
        {
            // The source workbook's Application; it is released in the outer finally on every
            // path.
            dynamic excel = Context.Workbook.Application;

            try
            {
                // The active sheet is remembered so it can be activated again after the data
                // sheets have been read.
                dynamic activeSheet = Context.ExcelLegacyWrapper.GetActiveSheet(Context.Workbook);
                // The finally block below switches each setting back on only when the value
                // returned here is true.
                dynamic eventsEnabled = Context.ExcelLegacyWrapper.SetEnableEvents(false, excel);
                dynamic screenUpdatingEnabled = Context.ExcelLegacyWrapper.SetScreenUpdating(false, excel);

                reportData = null;
                try
                {
                    ReadStartEndDate();	//virtuelle Methode, die jeder Bericht selbst implementieren muss

					// Needs StartDate and EndDate from the call above; it also reads the print
					// settings.
					TakeData();

                    // Sorting happens before pasting, so GetData, GetDates and GetStates all
                    // return rows in the sorted order.
                    reportData.Sort();

                    if (activeSheet != null)
                    {
                        using (ISheetWrapper activeSheetWrapper = Context.ExcelLegacyWrapper.FindSheet(activeSheet, Context.Workbook))
                        {
                            activeSheetWrapper.Activate();
                        }
                    }
                }
                catch (Exception exc)
                {
                    Tracer.Error("SolvaVel", exc);
                    // Under a GoBD report parent the error is only traced. Error stays empty, so
                    // AfterWork's null checks run instead of returning early.
                    if (Parent is CreateGoBdReportWorkItem)
                    {
                        return;
                    }
                    ExceptionInfo.ShowException(this, exc);
                    // No report is made from partly read data; with Error set, AfterWork adds no
                    // second message.
                    Error = exc.Message;
                    return;
				}
                finally
                {
                    // Also runs on the early returns in the catch block, so Excel never stays with
                    // events or screen updating off.
                    if (eventsEnabled)
                    {
                        Context.ExcelLegacyWrapper.SetEnableEvents(true, excel);
                    }
                    if (screenUpdatingEnabled)
                    {
                        Context.ExcelLegacyWrapper.SetScreenUpdating(true, excel);
                    }
                }

                //Einfügen
                if (reportData != null)
                {
                    // Reached only when reading succeeded, because the catch block returns.
                    DoBericht(reportData);
                }
            }
            catch (COMException exc)
            {
                Tracer.Error("SolvaVel", exc);
                Success = false;
                Error = exc.Message;
            }
            catch (Exception exc)
            {
                ExceptionInfo.ShowException(this, exc);
                Tracer.Error("SolvaVel", exc);
            }
            finally
            {
                // Das Objekt muss freigegeben werden, damit der Cleanup für PostMessages eine gelegenheit hat die falschen
                // Werten in der Excel vor dem Aufruf von Application.Quit() zurückzusetzen weil sonst die App in den Back-State bleibt.
                // DP 1022917
                Services.Get<IExcelAccessService>(true).Release(excel);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Its text is written to the BerichtInfo range on the Eintragungen sheet.
        /// </summary>
        public abstract string GetBerichtInfo();

        /// <summary>
        /// Detaches the report workbook, so OnTerminated no longer releases it and BerichtWorkbook
        /// returns null. It needs an opened report, because BerichtContext is dereferenced.
        /// </summary>
        public void ClearWorkbook()
        {
            BerichtContext.Workbook = null;
        }
		#endregion

		private void DoBericht(ReportData data)
        {
            SetCaption("Erstelle Bericht");

            // 1022592, 1022593, 1022705
            // Abhängig der ExcelVersion das Bericht entsprechend öffnen
            if (OpenBericht())
            {
                // The order matters: PasteData picks sheetName, which the visibility and
                // activation steps rely on.
                PasteData(data);
                SetSheetsVisible();

                SetCaption("Kopiere Druckeinstellungen");
                // Throws when no print settings were read, and that exception reaches DoWork's
                // handlers.
                CopyPrintSettings(data);

                if (!NoGraphics)
                {
                    SetCaption("Grafik aufbereiten");
                }

				SetActive(sheetName);
                Success = true;
            }
            else
            {
                // When opening fails, AfterWork throws if no workbook context came back; otherwise
                // it skips the macro because Success is false.
                Success = false;
            }
        }

		/// <summary>
		/// Shows the chosen data sheet, the print settings and the graphics sheet, and hides the
		/// cover.
		/// </summary>
		private void SetSheetsVisible()
        {
            SetVisible(sheetName, true);
            SetVisible(TabReportPrintsets, true);
            SetVisible(TabReportCover, false);
            SetVisible(TabReportGrafik, true);
        }

        /// <summary>
        /// A sheet that is not found is logged and skipped instead of failing the report.
        /// </summary>
        private void  SetVisible(string name, bool visible)
        {
            using (ISheetWrapper sheetWrapper = BerichtContext.ExcelLegacyWrapper.FindSheet(name, BerichtContext.Workbook))
            {
                if (sheetWrapper == null)
                    Tracer.Error("SolvaVel", "Sheet {0} konnte nicht gefunden werden (BaseReportWorkItm.SetVisible)", name);
                if (sheetWrapper == null)
                    return;
                sheetWrapper.SetVisible(visible);
            }
        }

        /// <summary>
        /// Leaves the named sheet of the report workbook active when the report is shown.
        /// </summary>
        private void SetActive(string name)
        {
            using (ISheetWrapper sheetWrapper = BerichtContext.ExcelLegacyWrapper.FindSheet(name, BerichtContext.Workbook))
            {
                sheetWrapper.Activate();
            }
        }

        /// <summary>
        /// Source sheets are read in list order, and only the first one supplies the starting
        /// balance.
        /// </summary>
        protected abstract List<string> GetDataSheets();

		protected abstract void ReadStartEndDate();

		/// <summary>
		/// An Error set in DoWork (a COMException, or an error already shown) skips all checks here.
		/// Otherwise a missing reportData or workbook throws, and an empty report only shows message KB10053.
		/// </summary>
		protected override void AfterWork()
        {
            if (!string.IsNullOrEmpty(Error))
                return;

            if (reportData == null)
            {
                throw new SolvaVelException("Fehler beim Aufbereiten des Berichts");
            }

            if (BerichtContext?.Workbook == null)
            {
                throw new SolvaVelException("Fehler beim Aufbereiten des Berichts - Kein Workbook vorhanden");
            }

            if (reportData.NoData)
            {
                Services.Get<IMessageManager>(true).Show<MessageResult>("KB10053");
                return;
            }

            // The macro runs only when DoBericht got through all its steps.
            if (Success)
                SetupHeaderFooter();
        }

        /// <summary>
        /// Activates the report workbook and runs its SetupHeaderFooter macro with NoGraphics. Only
        /// a SolvaVelException is caught and shown as KB10000; other exceptions propagate out of
        /// AfterWork.
        /// </summary>
        private void SetupHeaderFooter()
        {
            dynamic xl = BerichtContext.Workbook.Application;
            try
            {
                BerichtContext.Workbook.Activate();
                BerichtContext.ExcelLegacyWrapper.RunMacro(BerichtContext.Workbook.Name, "SetupHeaderFooter", xl, NoGraphics);
            }
            catch (SolvaVelException kwex)
            {
                Tracer.Error("SolvaVel", kwex);
                Services.Get<IMessageManager>(true).Show<MessageResult>("KB10000", kwex.Message);
            }
            finally
            {
                // Das Objekt muss freigegeben werden, damit der Cleanup für PostMessages eine gelegenheit hat die falschen
                // Werten in der Excel vor dem Aufruf von Application.Quit() zurückzusetzen weil sonst die App in den Back-State bleibt.
                // DP 1022917
                Services.Get<IExcelAccessService>(true).Release(xl);
            }
        }

        /// <summary>
        /// Writes the print settings read from the source workbook into the report workbook, by
        /// running WriteHeaderFooterWorkItem against BerichtContext.
        /// </summary>
        private void CopyPrintSettings(ReportData data)
        {
            Guard.ArgumentNotNull(data, "data");

            if (data.PrintSettings == null)
            {
                throw new SolvaVelException("Keine Druckeinstellungen gefunden.");
            }

            using (WriteHeaderFooterWorkItem wFooter = WorkItems.AddNew<WriteHeaderFooterWorkItem>())
            {
                wFooter.HeaderFooterStruct = data.PrintSettings;
                wFooter.PrintType = PrintTypeEnum.Bericht;
                wFooter.Context = BerichtContext;
                wFooter.Run();
            }
        }

        /// <summary>
        /// Already rounded to 2 decimals by TakeData.
        /// </summary>
        private double GetSaldo(ReportData data)
        {
            return data.Saldo;
        }

        /// <summary>
        /// Prefixes the tool version of the report workbook settings with "V.".
        /// </summary>
        private string GetVersion()
        {
            return $"V.{BerichtContext.WorkbookSettings.ToolVersion}";
        }

        /// <summary>
        /// Equal dates give a single short date; otherwise both short dates are joined with " - "
        /// in the current culture.
        /// </summary>
        private string GetZeitraum()
        {
            if(StartDate == EndDate)
                return StartDate.ToShortDateString();
            return string.Format(CultureInfo.CurrentCulture,"{0} - {1}",StartDate.ToShortDateString(),EndDate.ToShortDateString());
        }

        /// <summary>
        /// Runs on the source context and takes the resulting report context before returning the
        /// success flag.
        /// </summary>
        private bool OpenBericht()
        {
            using (OpenBerichtWorkItem openBericht = WorkItems.AddNew<OpenBerichtWorkItem>())
            {
                openBericht.ContextSolvaVel = Context;
                openBericht.Run();
                BerichtContext = openBericht.ContextBericht;
                return openBericht.Success;
            }
        }

        private void PasteData(ReportData data)
        {
            // Cash books write to Kasse, all others to Ware.
            sheetName = Context.MdtStammdaten.IsKasse ? TabReportKasse : TabReportWare;

            using (ISheetWrapper stammSheetWrapper = BerichtContext.ExcelLegacyWrapper.FindSheet(TabReportStamm, BerichtContext.Workbook))
            {
                // The Eintragungen sheet is protected again only if it was protected before.
                var protection = stammSheetWrapper.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
                stammSheetWrapper.SetRange("BerichtInfo", GetBerichtInfo());
                stammSheetWrapper.SetRange("BerichtZeitraum", GetZeitraum());
                stammSheetWrapper.SetRange("BerichtVersion", GetVersion());
                // Uses the date the report is created, not the report period.
                stammSheetWrapper.SetRange("BerichtDatum", DateTime.Now.ToShortDateString());

                // Feeds the KtoSaldoStart range, which SetBestand's first balance cell refers to.
                stammSheetWrapper.SetRange("KtoSaldoStart", GetSaldo(data));
                stammSheetWrapper.SetRange("ToolKasse", Context.MdtStammdaten.IsKasse);
                if (protection)
                {
                    stammSheetWrapper.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                }
            }

            using (ISheetWrapper sheet = BerichtContext.ExcelLegacyWrapper.FindSheet(sheetName, BerichtContext.Workbook))
            {
                // Unlike the Eintragungen sheet, this one is always protected again in the finally
                // block.
                sheet.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
                try
                {
                    // An empty report writes no rows here; AfterWork later shows KB10053.
                    if (!data.NoData)
                    {
                        // A SolvaVelException during writing stops the remaining writes for this
                        // sheet without failing the report. The sheet is still protected and
                        // activated.
                        try
                        {
                            // Passes a flag for GoBD mode when the real running-number column is
                            // not used, along with the running-number column as an index into the
                            // row's data, which starts at COL_BS_START. The output row order
                            // matches GetDates and GetStates, which are written to the same start
                            // row.
                            object[,] a = data.GetData(Context.MdtStammdaten.SupportGoBd && !Context.WorkbookSettings.SpalteLfdNrReal, Context.Constants.COL_BS_LFDNR - Context.Constants.COL_BS_START);
                            // A value of zero or less means there is no split number column.
                            // Otherwise a leading apostrophe makes Excel store each non-null split
                            // number as text.
                            if (Context.Constants.COL_BS_SPLITNR > 0)
                            {
                                for (int rowIndex = a.GetLowerBound(0); rowIndex <= a.GetUpperBound(0); rowIndex++)
                                {
                                    // The sheet column maps to an array column. For example, with
                                    // COL_BS_SPLITNR 12, COL_BS_START 3 and a lower bound of 1,
                                    // the array column is 10.
                                    var columnIndex = Context.Constants.COL_BS_SPLITNR - Context.Constants.COL_BS_START + a.GetLowerBound(1);
                                    if (a[rowIndex, columnIndex] != null)
                                    {
                                        a[rowIndex, columnIndex] = "'" + a[rowIndex, columnIndex];
                                    }
                                }
                            }

                            SetData(data, sheet, a);
                            if (Context.MdtStammdaten.SupportGoBd)
                            {
                                // The deleted and import status columns exist only in GoBD mode.
                                SetExportStatus(data, sheet);
                            }
                            SetColumnA(sheet, data.CountRows);
                            if (Context.MdtStammdaten.IsKasse)
                            {
                                // Only cash books get a running balance.
                                SetBestand(sheet, data.CountRows);
                            }
                        }
                        catch (SolvaVelException)
                        {
                        }
                    }
                }
                finally
                {
                    sheet.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                }
                sheet.Activate();
            }
        }

        /// <summary>
        /// Rows start at COL_BS_START and dates at COL_AW_DATUM, both on ROW_BS_START, so each date
        /// lines up with its row.
        /// </summary>
        private void SetData(ReportData data, ISheetWrapper sw, object[,] rawData)
        {
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_BS_START, rawData, false);
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DATUM, data.GetDates(), false);
        }

        /// <summary>
        /// Reads the first column for the data rows, sets every cell to 1 and writes it back. With
        /// ROW_BS_START 10 and 5 rows, rows 10 to 14 are covered. The loop variable named
        /// columnIndex walks the first dimension, which is the rows.
        /// </summary>
        private void SetColumnA(ISheetWrapper sw, int dataCountRows)
        {
            object[,] columnAData = sw.GetRangeData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, 1, Context.Constants.ROW_BS_START + dataCountRows - 1, 1, false);
            int columnA = columnAData.GetLowerBound(1);
            for (int columnIndex = columnAData.GetLowerBound(0); columnIndex <= columnAData.GetUpperBound(0); columnIndex++)
            {
                columnAData[columnIndex, columnA] = 1;
            }
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, 1, columnAData, true);
        }

        /// <summary>
        /// GetStates(true) fills the deleted status column and GetStates(false) the import status
        /// column, in the same row order as the data.
        /// </summary>
        private void SetExportStatus(ReportData data, ISheetWrapper sw)
        {
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DELETED_STATUS, data.GetStates(true), false);
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_IMPORT_STATUS, data.GetStates(false), false);
        }

        /// <summary>
        /// Builds the running balance as R1C1 formulas with relative offsets from the saldo column.
        /// Each row adds Soll minus Haben to the balance above and rounds to 2 decimals, and
        /// non-numeric amounts count as 0. When the status cell is 1, 2 or 4, the balance above is
        /// carried over unchanged. For example, with COL_AW_SALDO 20, COL_AW_DELETED_STATUS 22 and
        /// COL_BS_SOLL 8, the status is RC[2] and Soll is RC[-12].
        /// </summary>
        private void SetBestand(ISheetWrapper sw, int rows)
        {
            string formula = $"=ROUND(R[-1]C+IF(AND(RC[{Context.Constants.COL_AW_DELETED_STATUS-Context.Constants.COL_AW_SALDO}]<>1,RC[{Context.Constants.COL_AW_DELETED_STATUS-Context.Constants.COL_AW_SALDO}]<>2,RC[{Context.Constants.COL_AW_DELETED_STATUS-Context.Constants.COL_AW_SALDO}]<>4),IF(ISNUMBER(RC[-{Context.Constants.COL_AW_SALDO-Context.Constants.COL_BS_SOLL}]),RC[-{Context.Constants.COL_AW_SALDO-Context.Constants.COL_BS_SOLL}],0)-IF(ISNUMBER(RC[-{Context.Constants.COL_AW_SALDO-Context.Constants.COL_BS_HABEN}]),RC[-{Context.Constants.COL_AW_SALDO-Context.Constants.COL_BS_HABEN}],0),0),2)";

            // With ROW_BS_START 10 and 3 rows, this covers rows 9 to 13: row 9 gets =KtoSaldoStart
            // and rows 10 to 13 get the formula.
            object[,] dataSaldoColumn = sw.GetRangeData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START - 1, Context.Constants.COL_AW_SALDO, Context.Constants.ROW_BS_START + rows, Context.Constants.COL_AW_SALDO, false);
            int columnIndex = dataSaldoColumn.GetLowerBound(1);
            dataSaldoColumn[dataSaldoColumn.GetLowerBound(0), columnIndex] = "=KtoSaldoStart";
            for (int i = dataSaldoColumn.GetLowerBound(0) + 1; i <= dataSaldoColumn.GetUpperBound(0); i++)
            {
                dataSaldoColumn[i, columnIndex] = formula;
            }
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START - 1, Context.Constants.COL_AW_SALDO, dataSaldoColumn, true);

            // Shows the balance only in the last row of each date, where the next row's date
            // differs; other rows get an empty string.
            formula = $"=IF(RC{Context.Constants.COL_BS_DATUM}<>R[1]C{Context.Constants.COL_BS_DATUM},RC{Context.Constants.COL_AW_SALDO},\"\")";
            object[,] dateChangeData = sw.GetRangeData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DATECHANGE, Context.Constants.ROW_BS_START + rows - 1, Context.Constants.COL_AW_DATECHANGE, false);
            columnIndex = dateChangeData.GetLowerBound(1);
            for (int i = dateChangeData.GetLowerBound(0); i <= dateChangeData.GetUpperBound(0); i++)
            {
                dateChangeData[i, columnIndex] = formula;
            }
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DATECHANGE, dateChangeData, true);

            // Recalculates so the values read back below are current.
            sw.Calculate();

            // Copies the date-change results of the data rows into the Bestand column.
            object[,] dataBestandColumn = sw.GetRangeData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DATECHANGE, Context.Constants.ROW_BS_START + rows - 1, Context.Constants.COL_AW_DATECHANGE, false);
            sw.SetValue2Data(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_BS_START, Context.Constants.COL_BS_BESTAND, dataBestandColumn, false);
        }

        /// <summary>
        /// Merges every data sheet into a new ReportData. SollColumn and HabenColumn are 1-based
        /// positions within the read range: with COL_BS_START 3 and COL_BS_SOLL 8, SollColumn is 6.
        /// </summary>
        private void TakeData()
        {
            List<string> dataSheets = GetDataSheets();
            int startColumn = Context.Constants.COL_BS_START;
            int endColumn = Context.Constants.COL_BS_ENDE;
            int rowStart = Context.Constants.ROW_BS_START;
            reportData = new ReportData
                             {
                                 StartDate = StartDate,
                                 EndDate = EndDate,
                                 SollColumn = Context.Constants.COL_BS_SOLL - Context.Constants.COL_BS_START + 1,
                                 HabenColumn = Context.Constants.COL_BS_HABEN - Context.Constants.COL_BS_START + 1
                             };

            for (int i = 0; i < dataSheets.Count; i++)
            {
                using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(dataSheets[i], Context.Workbook))
                {
                    // Each sheet is protected again in the finally block only if it was protected
                    // before.
                    bool prot = sheet.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
                    try
                    {
                        SetCaption("Lese Daten " + sheet.Name);
                        object[,] statesDeleted = null;
                        object[,] statesImport = null;
                        object[,] dates = null;
                        object[,] values = sheet.GetData(Context.MdtStammdaten.SupportGoBd, rowStart, startColumn, endColumn);
                        // A sheet without data still calls SetData, with all four arrays null.
                        if (values != null)
                        {
                            dates = sheet.GetData(Context.MdtStammdaten.SupportGoBd, rowStart, Context.Constants.COL_AW_DATUM, Context.Constants.COL_AW_DATUM);
                            if (Context.MdtStammdaten.SupportGoBd)
                            {
                                statesDeleted = sheet.GetData(Context.MdtStammdaten.SupportGoBd, rowStart, Context.Constants.COL_AW_DELETED_STATUS, Context.Constants.COL_AW_DELETED_STATUS);
                                statesImport = sheet.GetData(Context.MdtStammdaten.SupportGoBd, rowStart, Context.Constants.COL_AW_IMPORT_STATUS, Context.Constants.COL_AW_IMPORT_STATUS);
                            }

                            // Only the first listed sheet, and only when it has data, sets the
                            // starting balance; later sheets never change it.
                            if (i == 0)
                            {
                                reportData.Saldo = Math.Round((double)sheet.GetValue(Context.Constants.ROW_HD_SALDO, Context.Constants.COL_HD_SALDO),2);
                            }
                        }

                        reportData.SetData(statesDeleted, statesImport, values, dates);
                    }
                    finally
                    {
                        if (prot)
                        {
                            sheet.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                        }
                    }
                }
            }

            // Print settings come from the source workbook after all data sheets have been read.
            ReadPrintSettings();
        }

        /// <summary>
        /// When the source has no Druckeinstellungen sheet, PrintSettings keeps whatever ReportData
        /// holds; if that is null, CopyPrintSettings throws later.
        /// </summary>
        private void ReadPrintSettings()
        {
            var sheet = Context.ExcelLegacyWrapper.FindSheet(TabReportPrintsets, Context.Workbook);
            using ((IDisposable)sheet)
            {
                if (sheet != null)
                {
                    using (ReadHeaderFooterWorkItem pageSettings = this.WorkItems.AddNew<ReadHeaderFooterWorkItem>())
                    {
                        pageSettings.SheetPrintSettings = sheet;
                        pageSettings.Context = Context;
                        pageSettings.PrintType = PrintTypeEnum.Bericht;
                        pageSettings.Run();
                        reportData.PrintSettings = pageSettings.Result;
                    }
                }
            }
        }
    }
}
