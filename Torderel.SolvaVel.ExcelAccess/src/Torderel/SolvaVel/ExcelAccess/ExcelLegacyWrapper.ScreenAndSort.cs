using System;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.ExcelAccess
{
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
        //#### Methoden ####

        /// <summary> Setzt die Eigenschaft <code>ScreenUpdating</code> der Application und liefert den bisherigen Wert. </summary>
        /// <param name="application"> Excel.Application-Instanz; bei null wird die eigene Instanz verwendet </param>
        public bool SetScreenUpdating(bool value, dynamic application)
        {
            if (application == null)
            {
                application = excelApplication;
            }

            // ScreenUpdating comes back through the dynamic binder; a null result counts as on, so
            // callers restore redraw by default.
            var currentValue = application.ScreenUpdating ?? true;
            if (currentValue != value)
            {
                // Writes only on a real change, sparing a cross-process COM call when the state
                // already matches.
                application.ScreenUpdating = value;
            }

            return currentValue;
        }


        ///<summary>Fuehrt das Sortieren und Validieren im Zielmandanten durch. </summary>
        public int SortierenUndValidieren(dynamic contextTargetWorkbook, ISheetWrapper sheetTarget, string message)
        {
            // Excel's Run takes the macro as 'BookName'!Macro; the quotes keep names with spaces
            // or dashes valid and tie the call to this workbook, not the active one.
            return contextTargetWorkbook.Application.Run("'" + contextTargetWorkbook.Name + "'!SortierenUndValidieren", ((SheetWrapper)sheetTarget).Sheet, message);
        }

        ///<summary>Hebt einen evtl. vorhandenen Tabellenschutz auf </summary>
        ///<param name="sheet"> Excel.Worksheet </param>
        public bool UnprotectSheet(dynamic sheet, bool stammdatenSupportGoBd)
        {
            if (sheet.ProtectContents)
            {
                // Books without the GoBD option are unlocked with no password (null).
                sheet.Unprotect(stammdatenSupportGoBd ? Gobdpasswd : null);
                // True tells the caller that protection was lifted here.
                return true;
            }

            return false;
        }


        ///<summary> Aktualisieren der laufenden Nummer im Zielmandanten. </summary>
        public void UpdateLaufendeNummer(dynamic contextTargetWorkbook, ISheetWrapper sheetTarget)
        {
            contextTargetWorkbook.Application.Run("'" + contextTargetWorkbook.Name + "'!UpdateLaufendeNummer", ((SheetWrapper)sheetTarget).Sheet);
        }
    }
}
