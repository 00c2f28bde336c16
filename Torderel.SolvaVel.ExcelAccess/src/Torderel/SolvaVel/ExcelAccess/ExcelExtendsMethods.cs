/*
 * Adds a lookup of an Excel worksheet by name that returns null instead of throwing when the COM
 * call fails.
 */
namespace Torderel.SolvaVel.ExcelAccess
{
    using System.Runtime.InteropServices;

    using Excel = Microsoft.Office.Interop.Excel;

    public static class ExcelExtendsMethods
    {
        public static Excel.Worksheet GetByName(this Excel.Sheets sheets, string sheetName)
        {
            try
            {
                return sheets[sheetName];
            }
            catch (COMException e)
            {
                // A COM failure, such as an unknown sheet name, is traced and becomes null, so
                // callers must check the result.
                Torderel.Framework.Diagnostics.Tracer.Error("SolvaVel", e);
                return null;
            }
        }
    }


}
