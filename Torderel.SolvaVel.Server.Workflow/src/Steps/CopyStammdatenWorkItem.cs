/*
 * Carries fiscal-year dates and the closing balance from a source client to a target client.
 * OnRunStarted first builds the source SheetConstants, which ErmittleJahressaldo needs for its
 * cell positions. With Datenuebernahme set, it only fills a missing target year end. Otherwise it
 * moves the target year on from the source, copies the source closing balance into the target
 * Saldo, and derives the target year end.
 */
using System;

using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Kopiert die Stammdaten von Mandanten nach Mandanten
    /// </summary>
    internal class CopyStammdatenWorkItem : StepWorkItem
    {
        public NeuanlageContext ContextSource { private get; set; }

        public NeuanlageContext ContextTarget { private get; set; }

        public bool Datenuebernahme { private get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // A year end equal to this value is treated the same as null, meaning not set.
                var refDate = new DateTime(1970, 1, 1);
                ContextSource.Constants = new SheetConstants(ContextSource.MdtStammdaten);

                if (this.Datenuebernahme == true)
                {
                    // The test reads and changes the target's WjEnde.
                    if (ContextTarget.MdtStammdaten.WjEnde == null || ContextTarget.MdtStammdaten.WjEnde == refDate)
                    {
                        // The year end is the day before the same date one year later, so a
                        // beginning on 1 April gives 31 March. With no beginning, the current date
                        // is used.
                        ContextTarget.MdtStammdaten.WjEnde = ContextTarget.MdtStammdaten.WjBeginn.GetValueOrDefault(DateTime.Now).AddYears(1).AddDays(-1);
                    }

                    this.Success = true;
                }
                else
                {
                    // The target's year end picks the rule. Unset means one year after the source
                    // beginning, and set means the day after the source year end.
                    if (ContextTarget.MdtStammdaten.WjEnde == null || ContextTarget.MdtStammdaten.WjEnde == refDate)
                    {
                        ContextTarget.MdtStammdaten.WjBeginn = ContextSource.MdtStammdaten.WjBeginn.GetValueOrDefault().AddYears(1);
                    }
                    else
                    {
                        ContextTarget.MdtStammdaten.WjBeginn = ContextSource.MdtStammdaten.WjEnde.GetValueOrDefault().AddDays(1);
                    }

                    var wjEnde = ContextSource.MdtStammdaten.WjEnde ?? ContextSource.MdtStammdaten.WjBeginn.GetValueOrDefault().AddYears(1).AddDays(-1);

                    // If no month sheet is found, Saldo is left unchanged and only an error is
                    // traced. Success is still set to true.
                    this.ErmittleJahressaldo(wjEnde);

                    ContextTarget.MdtStammdaten.WjEnde = ContextTarget.MdtStammdaten.WjBeginn.GetValueOrDefault().AddYears(1).AddDays(-1);

                    this.Success = true;
                }
            }
        }

        private void ErmittleJahressaldo(DateTime wjEnde)
        {
            using (Tracer.TraceMethod("SolvaVel", this, wjEnde))
            {
                // The name is a two-digit month and four-digit year, so a March year end gives
                // 03.yyyy, and the fallback tries 03_yyyy.
                var sheetName = wjEnde.Month.ToString("D2") + "." + wjEnde.Year.ToString("D4");
                ISheetWrapper sheet = ContextSource.ExcelLegacyWrapper.FindSheet(sheetName, ContextSource.Workbook);
                try
                {
                    if (sheet == null)
                    {
                        sheet = ContextSource.ExcelLegacyWrapper.FindSheet(sheetName.Replace(".", "_"), ContextSource.Workbook);
                        if (sheet == null)
                        {
                            Tracer.Error("SolvaVel", "Sheet wurde nicht gefunden {0}", sheetName);
                            return;
                        }
                    }

                    var range1 = sheet.GetValue(ContextSource.Constants.ROW_HD_DATA_2, ContextSource.Constants.COL_HD_SALDOEND);
                    this.ContextTarget.MdtStammdaten.Saldo = (decimal)range1;
                }
                finally
                {
                    // The sheet is disposed by hand rather than with using, because a using
                    // variable cannot be reassigned by the fallback lookup.
                    if (sheet != null)
                    {
                        sheet.Dispose();
                    }
                }
            }
        }
    }
}
