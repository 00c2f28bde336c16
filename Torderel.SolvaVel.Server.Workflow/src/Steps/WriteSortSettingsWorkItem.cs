/*
 * Writes the selected sort setting into the header of every workbook sheet whose name holds a
 * two-digit, dot, four-digit pattern, such as 03.2024. After that, it saves the context's sort
 * settings through the Excel access service. Each chosen sheet is unprotected, gets three header
 * values and is protected again.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Base;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
  internal class WriteSortSettingsWorkItem : StepWorkItem
  {
    private readonly IExcelAccessService excelAccessService;

    public WriteSortSettingsWorkItem([ServiceDependency] IExcelAccessService excelAccessService)
    {
      this.excelAccessService = excelAccessService;
    }

    public NeuanlageContext Context { get; set; }

    public SortSetting SelectedSortSetting { get; internal set; }

    public ISheetWrapper Worksheet { get; internal set; }

    protected override void OnRunStarted()
    {
      using (Tracer.TraceMethod("SolvaVel", this))
      {
        // GetSheetNames must return a List<string>, or the cast throws. The pattern is unanchored,
        // so "Kopie 03.2024" matches as well as "03.2024".
        foreach (var strName in from strName in (List<string>)Context.ExcelLegacyWrapper.GetSheetNames(Context.Workbook)
                                select new { strName, strReg = @"\d{2}\.\d{4}" } into e
                                select new { e, match = Regex.Match(e.strName, e.strReg) } into e
                                where e.match.Success
                                select e.e.strName)
        {
          // The wrapper for each matched sheet is disposed at the end of its block, whether or not
          // the sheet was written.
          using (ISheetWrapper sheet = Context.ExcelLegacyWrapper.FindSheet(strName, Context.Workbook))
          {
            // A null SortAllPages counts as false, so then only the sheet matching Worksheet by
            // name is changed. Without a selected sort setting no sheet is changed.
            if (SelectedSortSetting != null && (Context.WorkbookSettings.SortAllPages.GetValueOrDefault() || sheet.Name == Worksheet.Name))
            {
              // The sheet is unprotected first so the header writes can go through. The same
              // SupportGoBd flag is passed here and when protection is restored.
              sheet.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);
              // The setting's column, name and data option go into one header row, each in its own
              // sort column.
              sheet.SetValue(Context.Constants.ROW_HD_SORT, Context.Constants.COL_HD_SORTNUM, SelectedSortSetting.Spalte);
              sheet.SetValue(Context.Constants.ROW_HD_SORT, Context.Constants.COL_HD_SORTTEXT, SelectedSortSetting.Name);
              sheet.SetValue(Context.Constants.ROW_HD_SORT, Context.Constants.COL_HD_SORTOPT, SelectedSortSetting.DataOption);
              sheet.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
            }
          }
        }

        // Saving happens after the loop, even when no sheet matched or no sort setting is
        // selected.
        excelAccessService.WriteBusinessObject(Context.SortSettings, Context.Workbook, this);
        // Success is set before the base step runs.
        Success = true;
        base.OnRunStarted();
      }
    }
  }
}
