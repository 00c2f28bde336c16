/*
 * Copies the cost-centre worksheet rows from one client workbook into the matching worksheet of
 * another. OnRunStarted finds the sheet named by each context's TAB_KOST constant. It reads the
 * source block from ROW_KOST_START up to COL_KOST_END and writes it into the target, using the
 * target's own constants and GoBD flag. Error and Success report a missing sheet, and the Excel
 * event and screen-updating states are restored in a finally block.
 */
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Kopiert die Kostenstellenarbeitsblätter von Mandant zu Mandant
    /// </summary>
    internal class CopyKostenstellenWorkItem
        : StepWorkItem
    {
        /// <summary>
        /// Holds the source workbook, wrapper, constants and master data. It must be set before the
        /// step runs, because OnRunStarted dereferences it without a check.
        /// </summary>
        public NeuanlageContext ContextSource { private get; set; }

        public NeuanlageContext ContextTarget { private get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // FindSheet can return null. A using block accepts null and skips Dispose, so the
                // null checks are done later, inside the try block.
                using (ISheetWrapper sheetSource = ContextSource.ExcelLegacyWrapper.FindSheet(ContextSource.Constants.TAB_KOST, ContextSource.Workbook))
                {
                    using (ISheetWrapper sheetTarget = ContextTarget.ExcelLegacyWrapper.FindSheet(ContextTarget.Constants.TAB_KOST, ContextTarget.Workbook))
                    {
                        // These states are captured before any copying so the finally block can
                        // put them back, whichever return leaves the try block.
                        bool enableEvents = ContextSource.ExcelLegacyWrapper.GetApplicationMember("EnableEvents");
                        bool screenUpdating = ContextTarget.ExcelLegacyWrapper.GetApplicationMember("ScreenUpdating");

                        try
                        {
                            if (sheetSource == null)
                            {
                                Error = "In der Quelldatei wurden keine Vorlagen für Kostenstellen gefunden.";
                                Success = false;
                                return;
                            }

                            if (sheetTarget == null)
                            {
                                Error = "In der Zieldatei wurde die Vorlage für Kostenstellen nicht gefunden.";
                                Success = false;
                                return;
                            }

                            var dataRange = sheetSource.GetData(ContextSource.MdtStammdaten.SupportGoBd, ContextSource.Constants.ROW_KOST_START, ContextSource.Constants.COL_KOST_END);

                            // No source data counts as success, since there is nothing to copy.
                            if (dataRange == null)
                            {
                                Success = true;
                                return;
                            }

                            sheetTarget.SetData(ContextTarget.MdtStammdaten.SupportGoBd, ContextTarget.Constants.ROW_KOST_START, ContextTarget.Constants.COL_KOST_END, dataRange, false);
                        }
                        finally
                        {
                            ContextSource.ExcelLegacyWrapper.SetEnableEvents(enableEvents, ContextSource.Workbook.Application);
                            ContextTarget.ExcelLegacyWrapper.SetScreenUpdating(screenUpdating, ContextTarget.Workbook.Application);
                        }
                    }
                }
            }
        }
    }
}
