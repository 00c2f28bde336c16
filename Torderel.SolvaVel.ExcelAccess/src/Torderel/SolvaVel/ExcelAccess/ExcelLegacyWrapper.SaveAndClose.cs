/*
 * Closes, saves and checks Excel workbooks through COM interop, pairing each switch-off of Excel
 * events with a restore of the earlier flag and releasing the COM objects it obtains.
 * CloseWorkbook and SaveWorkbookAs reach the application through the workbook passed in, while
 * GetSaveAsFileName and IsOpen use the excelApplication field, which IsOpen allows to be null.
 */
using System;
using Torderel.SolvaVel.Interface;
using Microsoft.Office.Interop.Excel;

namespace Torderel.SolvaVel.ExcelAccess
{
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
        public void CloseWorkbook(dynamic workbook, bool saveChanges, bool closeApplicationWhenEmpty = false)
        {

            var application = (dynamic)workbook.Application;
            // A value that is not a Workbook becomes null here, so Close is skipped but the quit
            // check, event restore and release still run.
            var excelWorkbook = workbook as Workbook;

            bool oldFlag = true;
            // Events are switched off only when changes are discarded, and the flag
            // SetEnableEvents returned is set back afterwards.
            if (!saveChanges)
            {
                oldFlag = SetEnableEvents(false, application);
            }
            
            if (excelWorkbook != null)
            {
                excelWorkbook.Close(saveChanges, Type.Missing, Type.Missing);
            }

            if (closeApplicationWhenEmpty)
            {
                // The collection is released whether or not Quit ran.
                dynamic workbooksCount = application.Workbooks;
                if (workbooksCount.Count == 0)
                {
                    application.Quit();
                }
                Release(workbooksCount);
            }

            if (!saveChanges)
            {
                SetEnableEvents(oldFlag, application);
            }
            Release(application);
        }
        public string GetSaveAsFileName(string filePath)
        {
            const string xlsmFilter = "Excel-Arbeitsmappe mit Makros (*.xlsm), *.xlsm";
            // The suggested name gets the extension appended, so "Report" becomes "Report.xlsm".
            var filePathXlsm = filePath + ".xlsm";
            var result = excelApplication.GetSaveAsFilename(filePathXlsm, xlsmFilter);
            // Excel gives back a bool when the dialog is cancelled; that case maps to "falsch",
            // any other result to its string form.
            return !(result is bool) ? result.ToString() : "falsch";
        }

        public void SaveWorkbookAs(string filePath, dynamic workbook)
        {
            var application = (dynamic)workbook.Application;

            try
            {
                // Events stay off only for the SaveAs call; if SaveAs throws, the flag is still
                // restored and the application reference is still released.
                var oldFlag = SetEnableEvents(false, application);
                try
                {
                    // The macro-enabled format is used whatever extension filePath has.
                    workbook.SaveAs(filePath, XlFileFormat.xlOpenXMLWorkbookMacroEnabled);
                }
                finally
                {
                    SetEnableEvents(oldFlag, application);
                }
            }
            finally
            {
                Release(application);
            }
        }

        public bool IsOpen(string filePath)
        {
            if (excelApplication == null)
            {
                return false;
            }

            Workbooks workbooks = (Workbooks)excelApplication.Workbooks;
            try
            {
                if (workbooks == null)
                {
                    return false;
                }

                // Excel collections are 1-based, so the index runs from 1 to Count inclusive.
                for (var i = 1; i <= workbooks.Count; i++)
                {
                    Workbook workbook = workbooks[i];
                    var workbookName = workbook.FullName;
                    // Each workbook is released before the comparison, so the early return leaves
                    // none held.
                    Release(workbook);
                        // The match is against the full path, ignoring case, so a bare file name
                        // never matches.
                        if (string.Equals(workbookName, filePath,StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    
                }
            }
            finally
            {
                Release(workbooks);
            }
           
            return false;
        }
    }
}
