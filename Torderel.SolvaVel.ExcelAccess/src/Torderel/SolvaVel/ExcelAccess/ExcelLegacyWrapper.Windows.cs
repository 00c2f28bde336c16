/*
 * Raises a workbook's first window, finds an open workbook by name and reads the selected row, all
 * through late-bound calls into Excel COM objects. Intermediate COM objects are handed to Release,
 * but a workbook returned by GetWorkbook stays with the caller. Without excelApplication, lookups
 * return null or -1.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.ExcelAccess
{
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
        /// <summary>
        /// オブジェクトをフロントに持ってくる
        /// </summary>
        public void BringWindowToFront(object workbook)
        {
            try
            {
                var windows = ((dynamic)workbook).Windows;
                // Excel collections are 1-based, so this is the first window.
                dynamic wnd = windows[1];
                // Restores a minimized or maximized window before activating it.
                wnd.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlNormal;
                wnd.Activate();
                Release(wnd);
                Release(windows);
            }
            catch (COMException ex)
            {
                // COM failures are only traced; the caller sees no error.
                Torderel.Framework.Diagnostics.Tracer.Verbose("SolvaVel", ex);
            }
        }

        /// <summary>
        /// ワークブックを名称指定で取り出す
        /// </summary>
        public object GetWorkbook(string workbookname)
        {
            if (excelApplication == null)
            {
                return null;
            }

            var books = excelApplication.Workbooks;
            object retVal = null;
            foreach (var book in books)
            {
                // Dynamic string equality is ordinal, so the match is case-sensitive.
                if (book.Name == workbookname)
                {
                    retVal = book;
                    break;
                }
                // Only non-matching books are released here.
                Release(book);
            }
            Release(books);
            return retVal;
        }


        /// <summary>
        /// 現在の行のインデックスを返す
        /// </summary>
        public int SelectedRow()
        {
            if (excelApplication == null)
            {
                return -1;
            }
            var selection = excelApplication.Selection;
            // The row is read before the selection is released.
            dynamic row = selection.Row;
            Release(selection);
            return (int)row;
        }
    }
}
