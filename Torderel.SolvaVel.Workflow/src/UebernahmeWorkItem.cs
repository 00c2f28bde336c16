/*
 * Hands each Datei in Files to a newly obtained IDatenuebernahme child work item, runs it and
 * reports its result. The workbook comes from the file's Info when present. Otherwise it is opened
 * through the Excel access service with Excel events switched off, and closed again after the run.
 * A Silent run ends the loop with Success false. Otherwise a message is shown and Success takes
 * that file's result, so the last file decides. Only COMException is caught; it shows KB10002 and
 * sets Success false.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using System;
using System.Collections.Generic;
using Torderel.SolvaVel.Interface;
using Convert = System.Convert;

namespace Torderel.SolvaVel.Workflow
{
	[UsedImplicitly]
    internal sealed class UebernahmeWorkItem : UIWorkItem
    {
        public List<Datei> Files { get; set; }

        public bool Success { get; set; }

        protected override void OnRunStarted()
        {
            var workItemManager = Services.Get<IWorkItemManager>(true);
            try
            {
                // Files must be set before Run; a null list fails here and is not caught.
                foreach (Datei datei in Files)
                {
                    // Als besorgten Bürger nachladen, damit ein solcher zum Parent hinzugefügt wird
                    var dive = workItemManager.GetWorkItem(this, typeof (IDatenuebernahme)) as IDatenuebernahme;
                    // SolvaVelException is not a COMException, so it leaves the method uncaught.
                    if (dive == null)
                        throw new SolvaVelException("Kein WorkItem");

                    if (datei.Info != null)
                    {
                        dive.Workbook = datei.Info.Workbook;
                    }
                    else
                    {
                        var excelAccessService = Services.Get<IExcelAccessService>(true);
                        IExcelLegacyWrapper excel = excelAccessService.CreateExcelLegacyWrapper(this);

                        dynamic excelApp = excel.GetApplication();
                        excel.SetEnableEvents(false, excelApp);

                        try
                        {
                            dive.Workbook = excelAccessService.Open(datei, this, true, false);
                        }
                        finally
                        {
                            // Events are re-enabled and the application released even when Open
                            // throws.
                            excel.SetEnableEvents(true, excelApp);
                            excel.Release(excelApp);
                        }
                    }
                    ((UIWorkItem)dive).Run();
                        // Workbook per SmartPart an's UI weiterreichen, bzw. watten, bis dass selbes geschlossen wurde

                    if (datei.Info == null && dive.Workbook != null)
                    {
                        var excel = Services.Get<IExcelAccessService>(true).CreateExcelLegacyWrapper(this);
                        excel.CloseWorkbook(dive.Workbook, false, true);
                        dive.Workbook = null;
                    }

                    // Returning here skips the message and any remaining files.
                    if (dive.Silent)
                    {
                        Success = false;
                        return;
                    }
                    IExcelAccessService svc = Services.Get<IExcelAccessService>(true);
                    svc.BringToFront(dive.Workbook);
                    // KB10019 is shown when the run failed and KB10052 when it succeeded, both
                    // with dive.Error as argument.
                    Services.Get<IMessageManager>(true).Show<MessageResult>(!(dive.Success) ? "KB10019" : "KB10052",
                                                         dive.Error);
                    Success = dive.Success;
                    if (dive.NewWorkbook != null)
                        svc.BringToFront(dive.NewWorkbook);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Services.Get<IMessageManager>(true).Show<MessageResult>("KB10002", ex.Message);
                Tracer.Error("SolvaVel", ex.Message);
                Success = false;
            }
        }
    }
}
