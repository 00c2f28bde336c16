/*
 * Creates, opens and releases Excel objects through COM interop, and opens any file with its
 * associated program. The parameterless NewWorkbook and OpenExcel share the excelApplication
 * field, which OpenExcel reads after calling GetExcelApplication. The other NewWorkbook starts its
 * own Excel instance and drops its references to it before returning the workbook.
 */
using System;
using Torderel.SolvaVel.Interface;
using Torderel.Framework.Diagnostics;
using Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Xml.XPath;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Schema;

namespace Torderel.SolvaVel.ExcelAccess
{
    using Excel = Microsoft.Office.Interop.Excel;
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {        

        #region Helper Methods
        
        /// <summary>
        /// ReleaseComObject throws ArgumentException for objects that are not COM objects, so such
        /// values are ignored instead of failing.
        /// </summary>
        public void Release(object obj)
        {
            if (obj != null)
            {
                try
                {
                    Marshal.ReleaseComObject(obj);
                }
                catch (ArgumentException)
                {
                }
            }
        }


        /// <summary>
        /// A null or empty filename adds a blank workbook; otherwise the file is passed to
        /// Workbooks.Add as a template.
        /// </summary>
        public object NewWorkbook(Settings settings, string strFilename)
        {
            Excel.Application excelApplication = new Excel.Application();

            Excel.Workbooks workbooks = excelApplication.Workbooks;
            // Events stay off while the workbook is added, and its auto-open macros are then run
            // explicitly.
            excelApplication.EnableEvents = false;
            excelApplication.Visible = true;

            Excel.Workbook workbook = string.IsNullOrEmpty(strFilename) ? workbooks.Add(System.Type.Missing) : workbooks.Add(strFilename);

            try
            {
                workbook.RunAutoMacros(XlRunAutoMacro.xlAutoOpen);
            }
            finally
            {
                excelApplication.EnableEvents = true;
                Release(workbooks);
            }

            // The returned workbook keeps its own COM reference, so only this method's reference
            // to the application is dropped.
            Release(excelApplication);
            return workbook;
        }

        public object NewWorkbook()
        {
            var workbooks = excelApplication.Workbooks;
            try
            {
                // A hidden Excel is shown only while the workbook is added, then hidden again.
                bool visible = excelApplication.Visible;
                if (!visible)
                {
                    excelApplication.Visible = true;
                }

                var workbook = workbooks.Add();
                if (!visible)
                {
                    excelApplication.Visible = false;
                }

                return workbook;
            }
            catch (COMException)
            {
                // The Workbooks reference is freed before the COM error is rethrown to the caller.
                Release(workbooks);
                throw;
            }
        }

        public object OpenExcel(Settings settings)
        {
            GetExcelApplication(settings);

            if (excelApplication != null)
            {
               
                    var workbooks = excelApplication.Workbooks;
                    // When no workbook is open, a blank one is added and kept in emptyWorkbook.
                    if (workbooks.Count == 0)
                    {
                        emptyWorkbook = workbooks.Add();
                    }
                    Release(workbooks);
                   
                    excelApplication.Visible = true;
                
            }

            // Stays null when GetExcelApplication left the field unset.
            return excelApplication;
        }

        public void OpenDocument(string filename)
        {
            using (Process p = new Process())
            {
                // With shell execute, the file opens in the program registered for its type;
                // disposing the Process object does not close that program.
                p.StartInfo = new ProcessStartInfo(filename)
                {
                    UseShellExecute = true
                };

                p.Start();
            }
        }

        #endregion
    }
}
