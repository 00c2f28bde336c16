using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Microsoft.Office.Interop.Excel;

namespace Torderel.SolvaVel.ExcelAccess
{
  /// <summary>
  /// Wrapper around old (MDT) Excel.
  /// </summary>
  [UsedImplicitly]
  public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
  {
    // https://docs.microsoft.com/en-us/previous-versions/office/developer/office-2007/bb418360(v%3doffice.12)#MsoShapeType
    internal const int MsoShapeTypeMsoFormControl = 8;
    private const string Gobdpasswd = "<GOBD_SHEET_PASSWORD>";
    private readonly WorkItem workItem;

    private bool disposed;
    private Workbook emptyWorkbook;
    private dynamic excelApplication;
    private dynamic verwaltung;


    /// <param name="workItem"></param>
    [InjectionConstructor]
    public ExcelLegacyWrapper([ServiceDependency] WorkItem workItem)
    {
      this.workItem = workItem;
    }

    /// <summary>
    /// Finalizer
    /// </summary>
    ~ExcelLegacyWrapper()
    {
      Dispose(false);
    }

    /// <summary>
    /// Gets the window state of Excel.
    /// </summary>
    /// <returns>Status that can be passed in to <see cref="SetStatus"/>.</returns>
    public int Status()
    {
      // The value is returned as a plain int so it can be passed back unchanged to SetStatus.
      return (int)excelApplication.WindowState;
    }

    /// <summary>
    /// Sets the window state of Excel.
    /// </summary>
    /// <param name="i">The window state to set.</param>
    public void SetStatus(int i)
    {
      excelApplication.WindowState = i;
    }


    /// <summary>
    /// Shows the optional columns (C, D, E) in the BS Sheet. Formerly known as <c>LegacyF8.ShowWindows()</c>.
    /// </summary>
    /// <remarks>
    /// Implements the Script function <c>uns_WindowsSheetmode()</c> in SCRIPT13.
    /// </remarks>
    /// <param name="newSheet">The worksheet.</param>
    /// <param name="contextTarget">The legacy running context. This unbelievably huge god object payload in legacy code in undependable.</param>
    public void ShowOptionalColumns(ISheetWrapper newSheet, RunningContext contextTarget)
    {
      // The sheet is re-protected only if this call unprotected it, so a sheet that was already
      // unprotected stays unprotected.
      var sheetUnprotected = newSheet.UnprotectSheet(contextTarget.MdtStammdaten.SupportGoBd);
      try
      {
        // Comments are cleared from the booking range, starting at ROW_BS_START and spanning
        // columns COL_BS_START to COL_BS_ENDE.
        newSheet.DeleteComments(contextTarget.Constants.ROW_BS_START, contextTarget.Constants.COL_BS_START, contextTarget.Constants.COL_BS_ENDE);
      }
      finally
      {
        // This runs in finally so that a failure while deleting comments does not leave the sheet
        // unprotected.
        if (sheetUnprotected)
          newSheet.ProtectSheet(contextTarget.MdtStammdaten.SupportGoBd);
      }
    }


    /// <summary>
    /// Gets n-th sheet.
    /// </summary>
    /// <param name="i">Index of the sheet.</param>
    /// <param name="workbook">A refence to the workbook. This unbelievably shitty API does not allow a fast path in case an existing workbook should be reused.</param>
    /// <returns>Wrapper around ISheet.</returns>
    public ISheetWrapper SheetbyIndex(int i, dynamic workbook)
    {
      // Extract sheet
      var worksheets = workbook.Worksheets;
      var vsheet = worksheets[i];
      vsheet.Visible = true;
      // Only the Worksheets collection is released here; the sheet itself is handed on to the
      // SheetWrapper.
      Release(worksheets);

      return new SheetWrapper(vsheet);
    }

    /// <summary>
    /// Sets whether Excel shows alerts.
    /// </summary>
    /// <param name="value">Alerts are shown or not.</param>
    public void SetDisplayAlerts(bool value)
    {
      // Without this check the call would throw before an Excel application has been assigned.
      if (excelApplication != null)
        excelApplication.DisplayAlerts = value;
    }


    public void SaveWorkbook(dynamic workbook)
    {
      var app = workbook.Application;
      try
      {
        var savedEnableEvents = SetEnableEvents(false, app);
        // Events are switched off so that workbook event handlers do not run during the save; the
        // previous setting is put back afterwards so the caller's event state is left as it was.
        try
        {
          workbook.Save();
        }
        finally
        {
          SetEnableEvents(savedEnableEvents, app);
        }
      }
      finally
      {
        // The Application object taken from the workbook is a separate COM reference, so it is
        // released here even if the save throws.
        Release(app);
      }
    }
  
  }
}
