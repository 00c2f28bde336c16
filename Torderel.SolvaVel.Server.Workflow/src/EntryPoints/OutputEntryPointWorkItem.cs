/*
 * Runs one output action for a worksheet: it finds the workbook, fills State with date ranges,
 * month lists and count-protocol days, shows a print dialog, then prints through workbook macros
 * or runs a day, month or year report work item. State is the shared store: SetStates must fill it
 * before ShowDialog, and the dispatch methods read keys such as Print, Report and Blankodruck
 * after the dialog closes. MonthReport fills the three fields; Report and ZaehlProtokoll read them
 * later in the same run.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Steps.Report;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    [WorkItem(typeof(IOutput))]
    [UsedImplicitly]
    public sealed class OutputEntryPointWorkItem : ContextBasedEntrypointBase, IOutput

  {

    /// <summary>
    /// Set only by MonthReport and passed to the report as AllSheets; it stays null when the
    /// worksheet is Zählprotokoll, because MonthReport is skipped then.
    /// </summary>
    private List<string> allMonths;

    /// <summary>
    /// Set by MonthReport; ZaehlProtokoll checks it for null to decide which sheet the selected row
    /// belongs to.
    /// </summary>
    private string activeSheet;

    /// <summary>
    /// Set by MonthReport and handed to the report work item as SheetsWithData.
    /// </summary>
    private List<string> monthsWithData;



        /// <summary>
        /// Null until OnRunStarted takes it from the worksheet's parent, unless it was set before
        /// the run.
        /// </summary>
        private dynamic Workbook { get; set; }



        /// <summary>
        /// Must be set before the run; its Name decides which sheet is searched and whether the
        /// count-protocol path is taken.
        /// </summary>
        public dynamic Worksheet { get; set; }



        protected override void OnRunStarted()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        if (this.Workbook == null)
        {
          this.Workbook = this.Worksheet.Parent;
        }

        // Context is read right after this call, so nothing that uses Context can move above it.
        SetRunningContext(this.Workbook);
        // A missing ToolStand counts as 0, so the count-protocol sheet is refused unless the tool
        // level is 40 or more; the early return leaves Result untouched.
        if (this.Worksheet.Name == "Zählprotokoll" && Context.WorkbookSettings.ToolStand.GetValueOrDefault(0) < 40)
        {
          MessageManager.Show<MessageResult>("KB10004");
          return;
        }

        // Runs before ShowDialog so that State already holds the ranges and lists when the dialog
        // opens.
        SetStates();

        if (ShowDialog())
        {
          // Print 0 prints the entry page, 1 builds a report, and any other value prints the count
          // sheet; the report and the count print set Result themselves.
          Result = true;
          switch ((int)State["Print"])
          {
            case 0:
              Print();
              break;

            case 1:
              Report();
              break;

            default:
              PrintZaehlprotokoll();
              break;
          }
        }
        else
        {
          // Cancelling the dialog skips every print and report path.
          Result = false;
          return;
        }
      }
    }



        private void DayReport()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {

        // The calendar start and end are read as DateTime values from fixed cells of the current
        // sheet.
        DateTime firstDate = GetKalenderMonat(true);      // kalender-Start
        DateTime lastDate = GetKalenderMonat(false);      // kalender-Ende


        // Bereich
        State["DayGebuchtVon"] = ExpandDate(GetGebucht(true, firstDate), firstDate, true);
        // Booked dates are widened to cover the calendar. With a calendar of 1 to 31 March and
        // bookings from 5 to 20 March, DayGebuchtVon is 1 March and DayGebuchtBis is 31 March.
        DateTime bis = GetGebucht(false, lastDate);
        State["DayGebuchtBis"] = ExpandDate(bis, lastDate, false);

        // A missing WjBeginn gives DateTime's default value. A missing WjEnde is one year later
        // minus one day, so a start of 1 April gives 31 March of the next year.
        DateTime wjBeginn = Context.MdtStammdaten.WjBeginn.GetValueOrDefault();
        State["WjBeginn"] = wjBeginn;
        State["WjEnde"] = Context.MdtStammdaten.WjEnde ?? wjBeginn.AddYears(1).AddDays(-1);

        // Tagereport
        State["VonDate"] = bis;
        // The day report covers only the last booked day (20 March in the example above), not the
        // widened end.
        State["BisDate"] = bis;
      }
    }



        /// <summary>
        /// With von set, it returns the earlier of the two dates; otherwise it returns the later
        /// one.
        /// </summary>
        private DateTime ExpandDate(DateTime date, DateTime rangeEnd, Boolean von)
    {
      using (Tracer.TraceMethod("SolvaVel", this, date, rangeEnd, von))
      {
        if (von)
        {
          return (date <= rangeEnd) ? date : rangeEnd;
        }
        return (date >= rangeEnd) ? date : rangeEnd;
      }
    }



        private DateTime GetGebucht(bool von, DateTime rangeEnd)
    {
      using (Tracer.TraceMethod("SolvaVel", this, von, rangeEnd))
      {
        DateTime result;
        using (ISheetWrapper ws = Context.ExcelLegacyWrapper.FindSheet(Worksheet.Name, Workbook))
        {
          // The scan runs down the date column from ROW_BS_START, and its last used row bounds the
          // min/max search.
          int lastRow = ws.LastUsedRow(Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DATUM);
          if (von)
          {
            dynamic min = ws.GetMin(Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DATUM, lastRow,
              Context.Constants.COL_AW_DATUM);
            // A minimum of 0 counts as no booked date, so the calendar bound passed in is used
            // instead.
            if (min == 0)
            {
              min = rangeEnd;
            }
            result = Utilities.GetDate(min);
          }
          else
          {
            dynamic max = ws.GetMax(Context.Constants.ROW_BS_START, Context.Constants.COL_AW_DATUM, lastRow,
              Context.Constants.COL_AW_DATUM);
            // A maximum of 0 is treated the same way and falls back to the calendar end.
            if (max == 0)
            {
              max = rangeEnd;
            }
            result = Utilities.GetDate(max);
          }
        }
        return result;
      }
    }



        private DateTime GetKalenderMonat(bool von)
    {
      using (Tracer.TraceMethod("SolvaVel", this, von))
      {
        using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(Worksheet.Name, Workbook))
        {
          // The cast throws if the cell does not hold a DateTime.
          return (DateTime)sheet.GetValue(von ? Context.Constants.ROW_DAT_START : Context.Constants.ROW_DAT_END, Context.Constants.COL_DAT_CURRENT);
        }
      }
    }



        private void MonthReport()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        // The helper work item is disposed when the block ends, so its results are copied into
        // State and into the fields first.
        using (ReadMonthsWithData data = WorkItems.AddNew<ReadMonthsWithData>())
        {
          data.Context = Context;
          data.Run();
          State["AllMonths"] = data.AllMonths;
          allMonths = data.AllMonths;
          State["GebuchtMonths"] = data.UsedMonths;
          monthsWithData = data.UsedMonths;
          State["SelectedMonth"] = data.ActiveSheet;
          activeSheet = data.ActiveSheet;
        }
      }
    }



        private void Print()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        // Above tool level 37 the macro receives the sheet name; at 37 or below an older macro
        // receives the worksheet object itself.
        if (this.Context.WorkbookSettings.ToolStand.GetValueOrDefault(0) > 37)
        {
          this.Context.ExcelLegacyWrapper.RunMacro(
            this.Workbook.Name,
            "ErfassungsseiteDrucken",
            null,
            this.Worksheet.Name);
        }
        else
        {
          this.Context.ExcelLegacyWrapper.RunMacro(
            this.Workbook.Name,
            "DruckeMonat",
            null,
            this.Worksheet);
        }
      }
    }



        private void PrintZaehlprotokoll()
    {
      try
      {
        // The macro gets 1 Jan 1970 both when all pages print and for a blank print; only a
        // single-day, non-blank print passes the chosen day.
        bool printAll = (int)State["Zaehlprotokoll"] == 0;
        DateTime? day = new DateTime(1970, 1, 1);
        if (!printAll)
        {
          day = (DateTime?)State["ZaehlprotokollDay"];
          if ((bool)State["Blankodruck"])
          {
            day = new DateTime(1970, 1, 1);
          }
        }
        // This call uses Context.Workbook rather than the Workbook property.
        Context.ExcelLegacyWrapper.RunMacro(Context.Workbook.Name, "ZaehlprotokollDrucken", null, printAll, day);

        // The worksheet is activated again after the macro has run.
        Worksheet.Activate();
      }
      catch (SolvaVelException ex)
      {
        // Only SolvaVelException is handled; it is shown to the user and clears Result.
        Tracer.Error("SolvaVel", ex);
        ExceptionInfo.ShowException(this, ex);
        Result = false;
      }
    }



        private void Report()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        BaseReportWorkItem workItem = null;
        ReportItem report = (ReportItem)State["Report"];
        switch (report)
        {
          case ReportItem.Day:
            DayReportWorkItem dayReport = WorkItems.AddNew<DayReportWorkItem>();
            dayReport.Sheet = (string)this.Worksheet.Name;
            dayReport.FromDate = (DateTime)State["VonDate"];
            dayReport.ToDate = (DateTime)State["BisDate"];
            workItem = dayReport;
            break;

          case ReportItem.Month:
            MonthReportWorkItem monthReport = WorkItems.AddNew<MonthReportWorkItem>();
            // A null Month becomes an empty page name, and PageModus is the inverse of IsMonth.
            monthReport.Page = (State["Month"] ?? "").ToString();
            monthReport.PageModus = !(bool)State["IsMonth"];
            monthReport.GebuchtVon = (DateTime)State["DayGebuchtVon"];
            monthReport.GebuchtBis = (DateTime)State["DayGebuchtBis"];
            workItem = monthReport;
            break;

          case ReportItem.Year:
            YearReportWorkItem yearReport = WorkItems.AddNew<YearReportWorkItem>();
            yearReport.WjBeginn = (DateTime)State["WjBeginn"];
            yearReport.WjEnde = (DateTime)State["WjEnde"];
            workItem = yearReport;
            break;
        }

        // An unknown report choice leaves Result as OnRunStarted set it: true.
        if (workItem == null)
        {
          return;
        }

        workItem.NoGraphics = false;
        workItem.Context = Context;
        // Both lists are null when the run started on the count-protocol sheet.
        workItem.SheetsWithData = monthsWithData;
        workItem.AllSheets = allMonths;
        workItem.Run();

        // Result follows the report's Success, and the info message is shown only on success.
        Result = workItem.Success;
        if (workItem.Success)
        {
          MessageManager.Show<MessageResult>(this, "KB10063", workItem.GetBerichtInfo());
        }

        // Terminate is reached after both outcomes, once Success has been read.
        workItem.Terminate();
      }
    }



        private void SetStates()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        // The help state named "Output" gets MyBoolState true for ordinary sheets and false for
        // the count-protocol sheet.
        HelpState helpState = base.Services.Get<IHelpManager>(true).GetHelpState("Output");
        if (Worksheet.Name != "Zählprotokoll")
        {
          if (helpState != null)
          {
            helpState.State["MyBoolState"] = true;
          }

          State["OnlyZaehlprotokoll"] = false;
          // The date ranges and month lists are built only for ordinary sheets.
          DayReport();
          MonthReport();
        }
        else
        {
          if (helpState != null)
          {
            helpState.State["MyBoolState"] = false;
          }
          State["OnlyZaehlprotokoll"] = true;
        }
        // The count-protocol days are loaded for every sheet.
        ZaehlProtokoll();
      }
    }



        private bool ShowDialog()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        DialogHelper dialog = Items.AddNew<DialogHelper>();
        // Each call adds a new view under a fresh GUID, and the dialog's boolean result decides
        // whether OnRunStarted goes on.
        ISmartPart view = dialog.AddNewSmartPart(Guid.NewGuid().ToString(), "PrintView");
        return dialog.ShowForm(view);
      }
    }



        private void ZaehlProtokoll()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        List<DateTime> days = new List<DateTime>();
        // When IsKasse is false or the tool level is below 40, the list stays empty and
        // SelectedDate is not set.
        if (!Context.MdtStammdaten.IsKasse || Context.WorkbookSettings.ToolStand.GetValueOrDefault(0) < 40)
        {
          State["ZaehlprotokollDays"] = days;
        }
        else
        {
          int selectedRow = Context.ExcelLegacyWrapper.SelectedRow();
          using (ISheetWrapper zp = Context.ExcelLegacyWrapper.FindSheet("Zählprotokoll", Context.Workbook))
          {
            // Only the first count-protocol column is read, starting at ROW_ZP_START.
            object[,] data = zp.GetData(Context.MdtStammdaten.SupportGoBd, Context.Constants.ROW_ZP_START, Context.Constants.COL_ZP_START, Context.Constants.COL_ZP_START);
            if (data != null)
            {
              for (int row = data.GetLowerBound(0); row <= data.GetUpperBound(0); row++)
              {
                // Empty cells are skipped, so a list index can drift from its sheet row when gaps
                // exist.
                object dt = data[row, data.GetLowerBound(1)];
                if (dt != null)
                {
                  DateTime day = Utilities.GetDate(dt);
                  days.Add(day);
                }
              }

              int currentRow;
              if (this.activeSheet == null)
              {
                // With no active month sheet, the selected row counts as a count-protocol row. If
                // ROW_ZP_START were 5 and row 7 were selected, index 2 would be used.
                currentRow = selectedRow - Context.Constants.ROW_ZP_START;
                if (selectedRow != -1 && selectedRow >= Context.Constants.ROW_ZP_START && days.Count > currentRow)
                {
                  State["SelectedDate"] = days[currentRow];
                }
              }
              else
              {
                using (ISheetWrapper sheetWrapper = Context.ExcelLegacyWrapper.FindSheet(this.activeSheet, Context.Workbook))
                {
                  // Otherwise the date in the selected row of the active month sheet is
                  // preselected, but only if the count protocol contains it.
                  dynamic currentDate = sheetWrapper.GetValue(selectedRow, Context.Constants.COL_AW_DATUM);
                  if (currentDate != null)
                  {
                    dynamic date = Utilities.GetDate(currentDate);
                    if (days.Contains(date))
                    {
                      State["SelectedDate"] = date;
                    }
                  }
                }
              }
            }
          }
          // The sort runs after the index lookup, so the lookup above used sheet order.
          days.Sort();
          State["ZaehlprotokollDays"] = days;
        }
      }
    }



    }
}
