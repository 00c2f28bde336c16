using System;
using Torderel.SolvaVel.Interface;
using Microsoft.CSharp.RuntimeBinder;

namespace Torderel.SolvaVel.ExcelAccess
{
    using Excel = Microsoft.Office.Interop.Excel;
    /// <summary>
    /// Handles access to the excel application.
    /// </summary>
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
        #region IExcelWrapper Members

        /// <summary>
        /// Gets the sheet with the given name and makes it visible.
        /// </summary>
        /// <param name="s">The sheet name</param>
        /// <param name="contextWorkbook">The context workbook wrapper</param>
        /// <returns>The sheet wrapper</returns>
        public ISheetWrapper AddSheet(string s, dynamic contextWorkbook)
        {
            var worksheets = contextWorkbook.Worksheets; 
            // Indexing by name throws if no sheet with that name exists; AddNewSheet covers the
            // missing case.
            var worksheet = worksheets[s];
            worksheet.Visible = true;
            Release(worksheets);
            return new SheetWrapper(worksheet);
        }

        /// <summary>
        /// Adds the sheet if it does not already exist.
        /// </summary>
        /// <param name="sheetname">The sheetname.</param>
        /// <param name="contextWorkbook">The workbook context.</param>
        public ISheetWrapper AddNewSheet(string sheetname, dynamic contextWorkbook)
        {
            var worksheets = contextWorkbook.Worksheets;
            ISheetWrapper result = null;
            try
            {
                // Sheet names are compared without case, as Excel treats them.
                foreach (Excel.Worksheet worksheet1 in worksheets)
                {
                    if (worksheet1.Name.Equals(sheetname, StringComparison.CurrentCultureIgnoreCase))
                    {
                        result = new SheetWrapper(worksheet1);
                        break;
                    }

                    // Each sheet that does not match is released right away, since foreach over
                    // the COM collection hands out a new reference per item.
                    Release(worksheet1);
                }

                if (result == null)
                {
                    var worksheet = worksheets.Add();
                    worksheet.Name = sheetname;
                    result = new SheetWrapper(worksheet);
                }

                // Only the collection is released here; the matched or newly added sheet stays
                // referenced and is now owned by the returned SheetWrapper.
                Release(worksheets);
            }
            catch
            {
                // On failure the wrapper is disposed so the found or added sheet is not left
                // referenced; the exception is then rethrown unchanged.
                if (result != null)
                    result.Dispose();
                throw;
            }

            return result;
        }

        /// <summary>
        /// Closes the application if no workbook is open and releases the workbooks reference.
        /// </summary>
        /// <param name="application">The application.</param>
        public void CloseApplication(dynamic application)
        {
            var workbooks = application.Workbooks;
            var applicationIsRunning = false;
            // The flag is set only when no workbook is open, so Quit never closes a workbook.
            if (workbooks.Count == 0)
                applicationIsRunning = true;
            
            // The workbooks collection is released before Quit so no reference to it is still
            // held.
            Release(workbooks);

            if (applicationIsRunning)
                application.Quit();
        }

        /// <summary>
        /// Checks the excel version in the registry, which is not ussed at the moment though.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool CheckExcel()
        {
            return true;
        }
        #endregion
    }
}
