/*
 * Wraps a COM Excel workbook and its application through late binding with dynamic and reflection,
 * so no Excel interop types are referenced. SetWorkbook must run first: it stores the workbook and
 * reads its Application, and every read, write and macro call goes through these two objects.
 * TransformPrinter works apart from the workbook and reads the printer list from the current
 * user's registry.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Microsoft.Win32;

namespace Torderel.SolvaVel.ExcelAccess
{
    /// <summary>
    /// Excel utility functions
    /// </summary>
    public sealed class ExcelUtilities : IExcelUtilities
    {
        private readonly CultureInfo culture;

        private dynamic Excel { get; set; }

        private dynamic ExcelWorkbook { get; set; }

        public ExcelUtilities()
        {
            // Passed to the reflective InvokeMember calls, so late-bound COM calls use a fixed
            // culture instead of the thread's.
            culture = new CultureInfo("en-US");
        }

        public void Activate(object workbook)
        {
            ((dynamic)workbook).Activate();
        }

        public object[,] ReadSheetData(string sheet, bool formular = false)
        {
            // From A1 to the last used cell, so that the array's columns count from column A. Looked up late-bound like the
            // other members: a workbook without that sheet gives a TargetInvocationException, which the object layer expects.
            var worksheets = ExcelWorkbook.Worksheets;
            dynamic worksheet = worksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, worksheets, new object[] { sheet }, culture);
            var used = worksheet.UsedRange;
            var range = worksheet.Range[worksheet.Cells[1, 1], used.Cells[used.Rows.Count, used.Columns.Count]];
            // When formular is set, the range's formulas are returned instead of its values, in
            // both cases as a two-dimensional array.
            return formular ? range.Formula : range.Value;
        }

        public object[,] ReadRangeData(string sheet, string range)
        {
            return ExcelWorkbook.Worksheets[sheet].Range[range].Value;
        }

        public void WriteCellValue(string sheet, int row, int column, object o)
        {
            ExcelWorkbook.Worksheets[sheet].Cells[row, column].Value = o;
        }

        public void FillSheetData(string sheetSheet, object[,] data)
        {
            var worksheet = ExcelWorkbook.Worksheets[sheetSheet];
            // Writes the whole array in one range assignment anchored at A1 and sized by the
            // array's dimensions: a 3-by-2 array fills A1:B3.
            worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[data.GetLength(0), data.GetLength(1)]].Value = data;
        }

        [CanBeNull]
        public object GetApplicationMember(string membername)
        {
            // Returns null before SetWorkbook was called. Otherwise the property is read by name
            // from the application, for example ActivePrinter.
            if (Excel == null)
            {
                return null;
            }

            return Excel.GetType().InvokeMember(membername, BindingFlags.GetProperty, null, Excel, null, culture);
        }

        public object RunMacro(string name, params object[] parameters)
        {
            if (parameters.Length == 0)
            {
                // Without parameters the macro name is passed unqualified.
                return Excel.Run(name);
            }
            var helper = new object[parameters.Length + 1];
            // With parameters, the macro name is qualified by the workbook name and passed as
            // Run's first argument, followed by the parameters. For example, workbook Book1.xlsm
            // and name Calc give Book1.xlsm!Calc.
            helper[0] = ExcelWorkbook.Name + "!" + name;
            parameters.CopyTo(helper, 1);
            return Excel.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, Excel, helper);
        }

        /// <summary>
        /// transforms a still existing printer to an information for an further PdfPrinter
        /// </summary>
        /// <param name="oldPrinter">current printer the user sees in Excel</param>
        /// <param name="newPrinter">name of the given pdfprinter</param>
        /// <returns>fitting format for next activeprinter attribute Excel</returns>
        public string TransformPrinter(string oldPrinter, string newPrinter)
        {
            var allSoftPrinters = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Devices";
            var regKey = Registry.CurrentUser.OpenSubKey(allSoftPrinters);
            if (regKey != null)
            {
                var pdfPrinter = regKey.GetValueNames().ToList().Find(item => String.Equals(item, newPrinter, StringComparison.OrdinalIgnoreCase));
                if (pdfPrinter != null)
                {
                    // The registry value holds comma-separated parts, and the last part is taken
                    // as the port: "a,b" yields "b".
                    var linkToPrinter = ((string)regKey.GetValue(pdfPrinter)).Split(',');
                    var toPrinter = linkToPrinter[linkToPrinter.Length - 1];
                    // The connector follows the current ActivePrinter string: " on " is kept when
                    // present, otherwise " auf " is used, so name P and port X give "P auf X".
                    if (!oldPrinter.Contains(" on "))
                    {
                        return pdfPrinter + " auf " + toPrinter;
                    }
                    return pdfPrinter + " on " + toPrinter;
                }
            }
            // Returns null when the Devices key or the printer's entry is missing.
            return null;
        }

        public void SetWorkbook(object workbook)
        {
            Excel = GetInstance(workbook);
            ExcelWorkbook = workbook;
        }

        private object GetInstance(object workbook)
        {
            return workbook.GetType().InvokeMember("Application", BindingFlags.GetProperty, null, workbook, null, culture);
        }
    }
}
