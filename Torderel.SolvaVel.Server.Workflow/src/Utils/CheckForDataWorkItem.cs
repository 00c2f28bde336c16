/*
 * Decides whether a named sheet of the context's workbook holds data below its header area.
 * OnRunStarted first checks the context, workbook, wrapper and constants. It then picks the start
 * row and end column by sheet name, temporarily unprotects the sheet, and compares its last used
 * row with the start row. It re-protects the sheet only if unprotecting succeeded. Result is only
 * ever set to true, never reset to false.
 */
using System;
using System.Text.RegularExpressions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Utils
{
    internal class CheckForDataWorkItem : UIWorkItem
    {
        public RunningContext Context { get; set; }
        public string Name { get; set; }
        public bool Result { get; set; }

        protected override void OnRunStarted()
        {
            // Missing prerequisites throw SolvaVelException before any sheet is activated or
            // unprotected.
            if (Context == null)
            {
                throw new SolvaVelException("Kein Context hinterlegt!");
            }
            if (Context.Workbook == null)
            {
                throw new SolvaVelException("Kein Workbook hinterlegt!");
            }
            if (Context?.ExcelLegacyWrapper == null)
            {
                throw new SolvaVelException("Kein ExcelWrapper hinterlegt!");
            }
            if (Context.Constants == null)
            {
                throw new SolvaVelException("Keine Konstanten hinterlegt!");
            }

            // Zeile vor der ersten möglichen Editierzeile besorgen, Spaltenzahl direkt vorgeben.
            // Standard gilt für Kasse
            int startCell = 1, colEnde = 1;

            // bei Texten, Kostenstellen und Buchungsblättern abweichende Bereiche
            if (Name.Equals(Context.Constants.TAB_TEXTE))
            {
                // Names are compared exactly with the constant tab names. startCell is the row
                // just before the first editable row, so for a ROW_TXT_START of 5 it becomes 4.
                startCell = Context.Constants.ROW_TXT_START - 1;
                colEnde = Context.Constants.COL_TXT_END;
            }
            else if (Name.Equals(Context.Constants.TAB_KOST))
            {
                startCell = Context.Constants.ROW_KOST_START - 1;
                colEnde = Context.Constants.COL_KOST_END;
            }
            else if (Regex.Match(Name, "\\d{2}.\\d{4}").Success)
            {
                // Matches any name containing two digits, one arbitrary character and four digits,
                // such as "12.3456". Names matching none of the cases keep row 1 and column 1.
                startCell = Context.Constants.ROW_BS_START - 1;
                colEnde = Context.Constants.COL_BS_ENDE;
            }

            using (ISheetWrapper wrappedSheet = Context.ExcelLegacyWrapper.FindSheet(Name, Context.Workbook))
            {
                // The sheet is activated before UnprotectSheet is called. The wrapper is disposed
                // at the end of the using block.
                wrappedSheet.Activate();

                // Schreibschutz des Sheets aufheben, Ergebnis merken
                bool unprotected = wrappedSheet.UnprotectSheet(Context.MdtStammdaten.SupportGoBd);

                //Merkmal für Daten ist, ob eine Zeile nach der ersten Editierzeile vorhanden ist
                if (wrappedSheet.LastUsedRow(startCell, colEnde) > startCell)
                {
                    // Data exists when the last used row exceeds startCell. For example, with
                    // startCell 4, a last used row of 4 leaves Result unchanged, while 5 sets it.
                    Result = true;
                }

                // Schutz wieder herstellen wenn er vorher bestand
                if (unprotected)
                {
                    // Protection is put back with the same SupportGoBd flag only when this run
                    // removed it.
                    wrappedSheet.ProtectSheet(Context.MdtStammdaten.SupportGoBd);
                }

            }
        }
    }
}
