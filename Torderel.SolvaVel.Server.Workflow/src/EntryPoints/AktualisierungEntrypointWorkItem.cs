/*
 * Runs an update of a passed workbook. It checks the workbook and sets up the running context,
 * then compares the tool build version from the settings service with the version stored in the
 * workbook. After an optional confirmation, it runs a data transfer worker that produces a new
 * workbook. Callers read the outcome from ErrorStatus, ErrorMessage, NoUpdate and NewWorkbook.
 * Excel display alerts are off during the version check and transfer, and a finally block turns
 * them back on.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    [UsedImplicitly]
    [WorkItem(typeof (IAktualisierung))]
    public sealed class AktualisierungEntrypointWorkItem : ContextBasedEntrypointBase, IAktualisierung, IWorkbookTransfer
    {
        protected override void OnRunStarted()
        {
            if (Workbook == null)
            {
                ErrorMessage = "Es wurde keine Arbeitsmappe zur Aktualisierung übergeben.";
                ErrorStatus = 3;
                return;
            }
            try
            {
                // Context is only usable after this call, so any exception here ends the run with
                // status 3 and the exception's message.
                SetRunningContext(Workbook);
            }
            catch (Exception ex)
            {
                Tracer.Error("SolvaVel", ex);
                ErrorStatus = 3;
                ErrorMessage = ex.Message;
                return;
            }
            // Update auslösen
            if (!string.IsNullOrEmpty(Context.WorkbookSettings.BerichtInfo))
            {
                // alter Bericht gefunden
                NoUpdate = true;
                return;
            }
            // Missing master data ends the run with status -1 and a message.
            if (!Context.WorkbookSettings.Angelegt)
            {
                ErrorMessage = "In der Arbeitsmappe sind noch keine Stammdaten angelegt.";
                ErrorStatus = -1;
                return;
            }

            // Turned off only after the early returns above, and restored in the finally block
            // even when the default branch returns early.
            Context.ExcelLegacyWrapper.SetDisplayAlerts(false);
            try
            {
                int toolVersion = Services.Get<ISettingsService>(true).ToolBuildVersion(Context.MdtStammdaten.IsKasse);

                Tracer.Verbose("SolvaVel","Toolversion: {0} - Workbook: {1}",toolVersion,Context.WorkbookSettings.ToolStand.GetValueOrDefault());
                // Negative results -1, -2 and -3 are error codes that each yield status 3. Any
                // other value is treated as the tool's build number.
                switch (toolVersion)
                {
                    case -1:
                        ErrorMessage = "Konfigdatei existiert nicht.";
                        ErrorStatus = 3;
                        break;
                    case -2:
                        ErrorMessage = "Buildversion konnte nicht ermittelt werden.";
                        ErrorStatus = 3;
                        break;
                    case -3:
                        ErrorMessage = "Keine Buildversion eingetragen";
                        ErrorStatus = 3;
                        break;
                    default:
                        // A declined confirmation or a silent run with an up-to-date workbook ends
                        // with NoUpdate set and ErrorStatus untouched.
                        if (!NeedsUpdate(toolVersion))
                        {
                            NoUpdate = true;
                            return;
                        }

                        using (var worker = WorkItems.AddNew<DatenuebernahmeWorkerWorkItem>())
                        {
                            // Passing false selects the plain update transfer rather than the year
                            // transfer.
                            worker.Jahresuebernahme = false;
                            worker.Workbook = Workbook;
                            worker.Silent = Silent;
                            worker.Run();                        

                            if (worker.Success)
                            {
                                NewWorkbook = worker.NewWorkbook;
                                ErrorStatus = 0;
                                ErrorMessage = string.Empty;
                                // A cancelled transfer still counts as successful and keeps the
                                // NewWorkbook it returned, but it reports status -1.
                                if (worker.Canceld)
                                {
                                    ErrorStatus = -1;
                                }
                            }
                            else
                            {
                                ErrorMessage = worker.Error;
                                // A failed silent run reports -1 and an interactive failure
                                // reports 2, with the worker's error text in both cases.
                                if (Silent)
                                    ErrorStatus = -1;
                                else
                                    ErrorStatus = 2;
                            }
                        }
                        break;
                }
            }
            finally
            {
                Context.ExcelLegacyWrapper.SetDisplayAlerts(true);
            }
        }

        private bool NeedsUpdate(int toolVersion)
        {
            // A null ToolStand counts as 0. For example, tool 5 against stand 5 is not newer, so a
            // silent run returns false, while tool 6 against stand 5 asks KB10006 even in a silent
            // run.
            if (toolVersion <= Context.WorkbookSettings.ToolStand.GetValueOrDefault(0))
            {
                if (Silent)
                    return false;
                // Ohne Update abbrechen
                if (!ShowMessage("KB10005"))
                    return false;
            }
            else if (!ShowMessage("KB10006")) // Ohne Aktualisierung abbrechen
                return false;

            return true;
        }

        private bool ShowMessage(string message)
        {
            // The workbook name is passed along with the message key, and only a Yes answer counts
            // as consent.
            var result = MessageManager.Show<MessageResult>(this, message, Context.Workbook.Name);
            return result == MessageResult.Yes;
        }

        public AktualisierungEntrypointWorkItem()
        {
        }

        public string ErrorMessage { get; set; }

        public int ErrorStatus { get; set; }

        public bool Silent { get; set; }

        public bool NoUpdate { get; set; }

        public object NewWorkbook { get; set; }

        public dynamic Workbook { get; set; }
    }
}
