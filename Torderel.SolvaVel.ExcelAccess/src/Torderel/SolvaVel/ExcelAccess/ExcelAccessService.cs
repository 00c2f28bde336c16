/*
 * Lets the rest of the program create, find, open and read Excel workbooks through COM interop,
 * and activate or bring to front workbooks and sheets in running Excel instances. Opening first
 * checks ReadOpenWorkbooksList for a workbook already open at the same path. Only if none is found
 * does it go through ExcelLegacyWrapper, using the mode stored in ISettingsService. Reading and
 * writing business objects share a pattern: build an ExcelUtilities item under the work item,
 * activate the target workbook, run ExcelObjectLayer, then reactivate the workbook that was active
 * before. Most methods hand each intermediate COM object to Release.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.SolvaVel.ExcelAccess
{
    /// <summary>
    /// Has no fields, so every call works only on the COM objects and work items passed to it.
    /// </summary>
    [UsedImplicitly]
    [Service(typeof (IExcelAccessService))]
    public sealed class ExcelAccessService : IExcelAccessService
    {
        /// <summary>
        /// Öffnet Excel und liefert die erstellte Workbook zurück.
        /// </summary>
        /// <param name="strFilename">Name der zu erstellenden Datei</param>
        /// <param name="workItem">WorkItem zum öffnen</param>
        /// <returns>Workbook-Objekt</returns>
        public object CreateDocument(string strFilename, UIWorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this, strFilename, workItem))
            {
                // The wrapper is disposed when the method returns, but the workbook it created is
                // returned to the caller.
                using (var excel = CreateExcelLegacyWrapper(workItem))
                {
                    return excel.NewWorkbook(workItem.Services.Get<ISettingsService>(true).ReadSettings(), strFilename);
                }
            }
        }

        /// <summary>
        /// Lists the other workbooks open in the same Excel application as the given workbook, each
        /// with its visible worksheets only; the given workbook itself is left out.
        /// </summary>
        public IList<WorkbooksExcelInstance> ReadAllOpenWorkbooksInstance(dynamic workbook)
        {
            var list = new List<WorkbooksExcelInstance>();

            var application = workbook.Application;
            var workbooks = application.Workbooks;
            
            foreach (var wkbook in workbooks)
            {
                if (wkbook != workbook)
                {
                    var wkbookInstance = new WorkbooksExcelInstance
                    {
                        Name = wkbook.Name
                    };

                    var sheets = wkbook.Sheets;
                    foreach (var sheet in sheets)
                    {
                        // Chart sheets do not cast to Worksheet and are skipped, so only real
                        // worksheets are listed.
                        var worksheet = sheet as Microsoft.Office.Interop.Excel.Worksheet;
                        if (worksheet != null)
                        {
                            // Hidden and very hidden worksheets fail this test and are not listed,
                            // but they are still released.
                            if (worksheet.Visible == Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible)
                            {
                                wkbookInstance.Sheets.Add(new WorkbookSheet(worksheet.Name));
                            }
                            Release(worksheet);
                        }
                    }

                    list.Add(wkbookInstance);

                    Release(sheets);
                }
                
                Release(wkbook);
            }
            Release(workbooks);
            Release(application);

            return list;
        }

        /// <summary>
        /// Returns a new wrapper on each call; the caller owns it and disposes it, as
        /// CreateDocument does with its using block.
        /// </summary>
        public IExcelLegacyWrapper CreateExcelLegacyWrapper(WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this, workItem))
            {
                return new ExcelLegacyWrapper(workItem);
            }
        }

        /// <summary>
        /// Returns one of three results: the Workbook object, the boxed value true when the file
        /// was handed to Excel by DDE, or null.
        /// </summary>
        public object Open(Datei datei, WorkItem workItem, bool openViaExcel, bool enableEvents = true)
        {
            using (Tracer.TraceMethod("SolvaVel", this, datei, workItem))
            {
                var openWorkbooks = ReadOpenWorkbooksList();
                var path = Path.Combine(datei.Pfad, datei.Name);

                // String.Equals is ordinal and case-sensitive, so a path that differs only in
                // letter case counts as not open.
                var openWorkbook = openWorkbooks.FirstOrDefault(item => item.Filename.Equals(path));           
                if (openWorkbook != null)
                {
                    openWorkbook.Workbook.Activate();

                    // For a workbook that is already open, a non-null Info means the caller only
                    // gets activation and no workbook object back.
                    if (datei.Info != null)
                    {
                        return null;
                    }

                    return openWorkbook.Workbook;
                }
                else
                {
                    var excel = CreateExcelLegacyWrapper(workItem);

                    var settingsService = workItem.Services.Get<ISettingsService>(true);
                    var settings = settingsService.ReadSettings();
                    /* Auto=0,ByDDE=1,ByOLE=2 */
                    if ((settings.OpenExcelMode == (int) OpenExcelModeEnum.Auto) ||
                        (settings.OpenExcelMode == (int)OpenExcelModeEnum.ByOLE))
                    {
                        // Auto and ByOLE both try OLE first. A null workbook falls through, so
                        // Auto retries by DDE while ByOLE ends with null.
                        var workbook = excel.OpenWorkbook(settings, path, enableEvents);
                        if (workbook != null)
                        {
                            return workbook;
                        }
                    }

                    // Reached for ByDDE, or for Auto after OLE returned null. For example, with
                    // mode 0 and a failed OLE open, the file goes to OpenDocument.
                    if ((settings.OpenExcelMode == (int) OpenExcelModeEnum.Auto) ||
                        (settings.OpenExcelMode == (int) OpenExcelModeEnum.ByDDE))
                    {
                        excel.OpenDocument(path);
                        return true;
                    }
                    
                }
                // Reached for an unknown mode value, or for ByOLE when OpenWorkbook returned null.
                return null;
            }
        }

        public T ReadExcelBusinessObject<T>(object workbook, WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this, workbook, workItem))
            {
                var excelUtilities = CreateExcelUtilities(workbook, workItem);
                var activeWorkbook = excelUtilities.GetApplicationMember("ActiveWorkbook");
                // Temporarily makes the target workbook active, since the business object is built
                // from whichever workbook is active. The previous workbook is restored afterwards.
                if (activeWorkbook != workbook)
                {
                    excelUtilities.Activate(workbook); 
                }
                
                var bo = (T) CreateExcelBusinessObjectLayer().CreateBusinessObject(typeof (T), excelUtilities);
                if (activeWorkbook != workbook)
                {
                    excelUtilities.Activate(activeWorkbook);
                }

                return bo;
            }
        }

        /// <summary>
        /// Same activate, read, restore sequence as the generic overload, but the type is passed at
        /// run time and the result is cast to IExcelBusinessObject.
        /// </summary>
        public IExcelBusinessObject ReadExcelBusinessObject(Type t, dynamic workbook, WorkItem workItem)
        {   
            using (Tracer.TraceMethod("SolvaVel", this, t, workbook, workItem))
            {
                var excelObjectLayer = CreateExcelBusinessObjectLayer();
                var excelUtilities = CreateExcelUtilities(workbook, workItem);

                var activeWorkbook = excelUtilities.GetApplicationMember("ActiveWorkbook");
                if (activeWorkbook != workbook)
                {
                    excelUtilities.Activate(workbook);
                }

                var bo = (IExcelBusinessObject) excelObjectLayer.CreateBusinessObject(t, excelUtilities);
                if (activeWorkbook != workbook)
                {
                    excelUtilities.Activate(activeWorkbook);
                }

                return bo;
            }
        }

        /// <summary>
        /// Ermittelt eine Liste von derzeit geöffneten Kasse-Workbooks.
        /// </summary>
        /// <returns>Liste mit WorkbookInfo-Objekten</returns>
        [NotNull]
        public IList<OpenWorkbook> ReadOpenWorkbooksList()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var list = new List<OpenWorkbook>();

                // The query is deferred, so each Excel process is resolved to its main window
                // handle and then to an application object only as the foreach advances. That work
                // happens outside the try block.
                var openExcels = Process.GetProcessesByName("excel")
                  .Select(process => process.Id)
                  .Select(processId => (int)Process.GetProcessById(processId).MainWindowHandle)
                  .Select(NativeMethods.GetApplication)
                ;

                // Each application has its own try block, so a COMException from one Excel
                // instance is traced and the remaining instances are still searched.
                foreach (var application in openExcels)
                {
                    try
                    {
                        if (application != null)
                        {
                            // A workbook qualifies only if it has a sheet named "Eintragungen" and
                            // a "ToolKasse" range can be read from that sheet's used range; all
                            // other workbooks are dropped.
                            list.AddRange(Enumerable
                                    .Cast<Microsoft.Office.Interop.Excel.Workbook>(application.Workbooks)
                                    .Select(workbook =>
                                      new
                                      {
                                          workbook,
                                          sheet = workbook.Worksheets.GetByName("Eintragungen")
                                      })
                                    .Where(t => t.sheet != null)
                                    .Select(t =>
                                      new
                                      {
                                          t,
                                          range = TryGetComValue(() => t.sheet.UsedRange.get_Range("ToolKasse", Type.Missing))
                                      })
                                    .Where(t => t.range != null)
                                    .Select(t => new OpenWorkbook(t.t.workbook.FullName, t.t.workbook)));
                        }
                    }
                    catch (COMException ex)
                    {
                        Tracer.Error("SolvaVel", ex);
                    }
                    finally
                    {
                        if (application != null)
                        {
                            // The application reference is fully released even after an exception,
                            // but the Workbook objects already collected stay in the returned
                            // list.
                            Marshal.FinalReleaseComObject(application);
                        }
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Turns a COMException thrown by the getter into null, so the query above can filter out
        /// that workbook. Other exceptions still propagate.
        /// </summary>
        private static T TryGetComValue<T>(Func<T> getter) where T : class
        {
            try
            {
                return getter();
            }
            catch (COMException)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the business object through ExcelObjectLayer, with the same temporary activation
        /// of the target workbook used when reading.
        /// </summary>
        public void WriteBusinessObject(IExcelBusinessObject excelBusinessObject, dynamic workbook, UIWorkItem writeSettingsWorkItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this, excelBusinessObject, workbook, writeSettingsWorkItem))
            {
                var excelObjectLayer = CreateExcelBusinessObjectLayer();
                var excelUtilities = CreateExcelUtilities(workbook, writeSettingsWorkItem);

                var activeWorkbook = excelUtilities.GetApplicationMember("ActiveWorkbook");
                if (activeWorkbook != workbook)
                {
                    excelUtilities.Activate(workbook);
                }

                excelObjectLayer.SaveBusinessObject(excelBusinessObject, excelUtilities);

                if (activeWorkbook != workbook)
                {
                    excelUtilities.Activate(activeWorkbook);
                }
            }
        }

        /// <summary>
        /// Schreibt einen Einstellungsdatensatz in das Excel
        /// </summary>
        /// <param name="name">Namens der Einstellung</param>
        /// <param name="value">Wert der Einstellung</param>
        /// <param name="workbook">Workbook in das die Datei geschrieben wird</param>
        /// <param name="workItem">Workitem</param>
        public void WriteSingleSetting(string name, object value, dynamic workbook, UIWorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this, name, value, workbook, workItem))
            {
                var excel = CreateExcelLegacyWrapper(workItem);

                // The sheet wrapper is disposed right after the single SetRange call.
                using (ISheetWrapper sheet = excel.FindSheet("Eintragungen", workbook))
                {
                    sheet.SetRange(name, value);
                }
            }
        }

        public void ActivateWorkbook(WorkbooksExcelInstance workbook, dynamic getApplication)
        {            
            ActivateWorkbook(workbook.Name, getApplication);
        }

        /// <summary>
        /// Switches to the named workbook if it is not already the active one, then activates the
        /// named sheet inside it.
        /// </summary>
        public void ActivateSheet(WorkbookSheet sheet, WorkbooksExcelInstance workbook, dynamic application)
        {
            var excelWorkbook = application.ActiveWorkbook;
            if (!excelWorkbook.Name.Equals(workbook.Name))
            {
                ActivateWorkbook(workbook, application);
                // The stale workbook reference is released and ActiveWorkbook is read again, so
                // the sheet lookup below uses the newly activated workbook.
                Release(excelWorkbook);
                excelWorkbook = application.ActiveWorkbook;
            }                        

            var excelSheets = excelWorkbook.Sheets;
            var excelSheet = excelSheets[sheet.Name];

            excelSheet.Activate();

            Release(excelSheet);
            Release(excelSheets);
            Release(excelWorkbook);
        }

        /// <summary>
        /// A null name does nothing. Otherwise only the first workbook whose name matches is
        /// activated, and every workbook reference visited in the loop is released.
        /// </summary>
        private void ActivateWorkbook(string workbook, dynamic excelApplication)
        {
            if (workbook == null)
            {
                return;
            }
            
            var excelWorkbooks = excelApplication.Workbooks;
            foreach (var item in excelWorkbooks)
            {
                if (item.Name == workbook)
                {
                    item.Activate();
                    Release(item);
                    break;
                }

                Release(item);
            }
            Release(excelWorkbooks);
        }

        /// <summary>
        /// Returns the matching workbook without releasing it, so the caller takes ownership and
        /// must Release it; returns null when no name matches.
        /// </summary>
        public dynamic GetWorkbook(WorkbooksExcelInstance workbook, dynamic excelApplication)
        {
            dynamic wkbook = null;

            var excelWorkbooks = excelApplication.Workbooks;
            foreach (var item in excelWorkbooks)
            {
                if (item.Name == workbook.Name)
                {
                    wkbook = item;
                    break;
                }
                // Workbooks that do not match are released inside the loop, while the match leaves
                // the loop by break before reaching this line.
                Release(item);
            }
            Release(excelWorkbooks);

            return wkbook;
        }

        [CanBeNull]
        public object[,] GetSheetData(WorkbooksExcelInstance workbook, WorkbookSheet sheet, dynamic excelApplication,
          int rowstart, int colend, UIWorkItem workItem)
        {
            // Returns null early when no workbook is given or no open workbook has that name. This
            // also keeps GetWorkbook from reading Name on a null argument.
            if (workbook == null)
            {
                return null;
            }

            object wkbook = GetWorkbook(workbook, excelApplication);
            if (wkbook == null)
            {
                return null;
            }

            var excel = CreateExcelLegacyWrapper(workItem);
            // Binds the wrapper to the caller's Excel application, so FindSheet works inside that
            // instance.
            excel.SetApplication(excelApplication);

            object[,] result = null;
            // FindSheet can return null, in which case the result stays null. rowstart and colend
            // are passed unchanged to GetData.
            using (var sheetWrapper = excel.FindSheet(sheet.Name, wkbook))
            {
                if (sheetWrapper != null)
                {
                    result = sheetWrapper.GetData(false, rowstart, 1, colend);
                }
            }

            Release(wkbook);

            return result;
        }

        /// <summary>
        /// Returns true only when the range has at most one row and at most one column. For
        /// example, A1 gives true, while A1:B1 gives 2 columns and false.
        /// </summary>
        public bool SingleRange(dynamic range)
        {
            var rows = range.Rows;
            try
            {
                // The finally block releases the Rows object even when the method returns early
                // here.
                if (rows.Count > 1)
                {
                    return false;
                }
            }
            finally
            {
                Release(rows);
            }

            var columns = range.Columns;
            try
            {
                if (columns.Count > 1)
                {
                    return false;
                }
            }
            finally
            {
                Release(columns);
            }

            return true;
        }

        /// <summary>
        /// Ignores null. Marshal.ReleaseComObject throws ArgumentException for an object that is
        /// not a COM object, and that exception is swallowed here, so any value can be passed.
        /// </summary>
        public void Release(dynamic comObject)
        {
            if (comObject == null)
            {
                return;
            }

            try
            {
                // Decrements the runtime wrapper's reference count once, unlike the
                // FinalReleaseComObject used for whole applications in ReadOpenWorkbooksList.
                Marshal.ReleaseComObject(comObject);
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// Brings the Excel window that holds the given workbook to the front; a null workbook does
        /// nothing.
        /// </summary>
        public void BringToFront(dynamic wiWorkbook)
        {
            if (wiWorkbook == null)
            {
                return;
            }

            dynamic excelApplication = wiWorkbook.Application;
            try
            {
                var windowCaption = excelApplication.Caption;
                // The top-level window is looked up by the application's caption alone, with no
                // class name given.
                var handle = NativeMethods.FindWindow(null, windowCaption);
                NativeMethods.SetForegroundWindow(handle);
            }
            finally
            {
                Release(excelApplication);
            }
        }

        /// <summary>
        /// Creates a new object layer for each read or write call; no layer is shared between
        /// calls.
        /// </summary>
        private IExcelObjectLayer CreateExcelBusinessObjectLayer()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                return new ExcelObjectLayer();
            }
        }

        /// <summary>
        /// Liefert das untergeordnetete WorkItem vom Typ ExcelUtilities
        /// </summary>
        /// <param name="workbook">Das Workbook-Objekt für das E-Utilities erzeugt werden soll</param>
        /// <param name="workItem">Das WorkItem, unter dem die ExcelUtilities liegt</param>
        /// <returns>WorkItem vom Typ ExcelUtilities</returns>
        private IExcelUtilities CreateExcelUtilities(object workbook, WorkItem workItem)
        {
            using (Tracer.TraceMethod("SolvaVel", this, workbook, workItem))
            {
                // Adds a new ExcelUtilities item to the work item's Items collection on every
                // call.
                var excelUtilities = workItem.Items.AddNew<ExcelUtilities>();
                // Because of the as cast, an argument that is not an interop Workbook reaches
                // SetWorkbook as null.
                excelUtilities.SetWorkbook(workbook as Microsoft.Office.Interop.Excel.Workbook);

                return excelUtilities;
            }
        }


        /// <summary>
        /// Parameter for opening Excel.
        /// </summary>
        private enum OpenExcelModeEnum
        {
            /// <summary>
            /// These values are compared as ints against settings.OpenExcelMode in Open.
            /// </summary>
            Auto = 0,
            ByDDE = 1,
            ByOLE = 2
        }
    }
}
