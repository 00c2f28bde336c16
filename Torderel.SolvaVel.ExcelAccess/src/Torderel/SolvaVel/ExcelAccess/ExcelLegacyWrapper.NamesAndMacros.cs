/*
 * Copies the values behind a workbook's defined names into a token map, reports the active sheet's
 * name, and runs VBA macros through an Excel application object. For each defined name that
 * matches a token key, FindNames splits the name's reference into a sheet part and a range, looks
 * the sheet up with FindSheet, and stores the cell value under that key. COM objects taken from
 * the workbook are released once they have been used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;


namespace Torderel.SolvaVel.ExcelAccess
{
    using Excel = Microsoft.Office.Interop.Excel;
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
        public void FindNames(Dictionary<string, string> tokens, dynamic workbook, string sheetname)
        {
            dynamic names = workbook.Names;
            foreach (Excel.Name name in names)
            {
                // Matching ignores case under the current culture and tries three forms in turn:
                // the bare key, then "sheet!key", then "'sheet'!key". For example, key "Rate" with
                // sheetname "Data" matches a name "Data!Rate".
                string key = tokens.Keys.FirstOrDefault(o => o.Equals(name.Name, StringComparison.CurrentCultureIgnoreCase))
                    ?? tokens.Keys.FirstOrDefault(o => name.Name.Equals(sheetname + "!" + o, StringComparison.CurrentCultureIgnoreCase))
                    ?? tokens.Keys.FirstOrDefault(o => name.Name.Equals("'" + sheetname + "'!" + o, StringComparison.CurrentCultureIgnoreCase));
                if (key != null)
                {
                    // Substring(1) drops the leading "=". For example, "='My Sheet'!$A$1" gives
                    // "My Sheet" and "$A$1". Text with no "!" becomes the range, and the sheet
                    // part is left empty.
                    string[] arr = ((string)name.RefersToLocal.ToString().Substring(1)).Split('!');
                    string wbname = arr.Length == 2 ? arr[0].Replace("'", "") : "";
                    string range = arr.Length == 2 ? arr[1] : arr[0];

                    using (ISheetWrapper currentSheet = FindSheet(wbname, workbook))
                        if (currentSheet != null)
                            tokens[key] = ((object)currentSheet.GetRangeValue(range) ?? "").ToString().Replace("&", "&&");
                }
                Release(name);
            }
            Release(names);
        }

        public string GetActiveSheet(dynamic workbook)
        {
            dynamic activeSheet = workbook.ActiveSheet;
            dynamic name = activeSheet.Name;
            // The sheet's name is read before the sheet is released.
            Release(activeSheet);
            return name;
        }

        public dynamic RunMacro(string wbname, string macro, [CanBeNull] dynamic application, params dynamic[] paramas)
        {
            if (application == null)
                application = excelApplication;

            try
            {
                if (application == null)
                    return null;

                if (paramas.Length > 0)
                {
                    // Excel's Run takes the qualified macro name as its first argument, followed
                    // by the macro's arguments. InvokeMember passes each element of this array as
                    // a separate argument.
                    object[] par = new object[paramas.Length + 1];
                    par[0] = "'" + wbname + "'!" + macro;
                    paramas.CopyTo(par, 1);
                    return application.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, application, par);
                }
                return application.Run("'" + wbname + "'!" + macro);
            }
            catch (COMException ex)
            {
                // COM and reflection failures are logged, then rethrown as SolvaVelException
                // carrying only the original message.
                Tracer.Error("SolvaVel", ex);
                throw new SolvaVelException(ex.Message);
            }
            catch (TargetInvocationException ex)
            {
                Tracer.Error("SolvaVel", ex);
                throw new SolvaVelException(ex.Message);
            }
        }

    }
}
