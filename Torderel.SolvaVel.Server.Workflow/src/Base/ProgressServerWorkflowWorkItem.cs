/*
 * Runs a work item's DoWork either on the calling thread or on a BackgroundWorker while a progress
 * dialog is shown. OnRunStarted picks up the window handle, lets BeforeWork cancel the run, then
 * reads the "ShowProgress" setting to choose the path. On the worker path, progress reports update
 * the caption state, and the completion handler keeps any error, closes the dialog and calls
 * AfterWork only on success. The kept error is rethrown to the caller.
 */
using System;
using System.ComponentModel;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
namespace Torderel.SolvaVel.Server.Workflow.Base
{
    /// <summary>
    /// Workitem, für das automatische Anzeigen des Fortschrittsdialogs für den Erfass-Workflow bzw. den Bericht-Workflows.
    /// </summary>
    public class ProgressServerWorkflowWorkItem : ProgressWorkItem
    {
        IProgressForm progressForm;
        BackgroundWorker backgroundWorker;
        Exception workError;

        /// <summary>
        /// Starten des WorkerThreads
        /// </summary>
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Without a Context, Hwnd keeps whatever value it already had.
                if (Context != null)
                {
                    Hwnd = Context.ExcelLegacyWrapper.GetApplication().Hwnd;
                }
                // A false result ends the run before any work, dialog or AfterWork.
                if (!BeforeWork())
                {
                    return;
                }
                IEnvironmentService environmentService = Services.Get<IEnvironmentService>(true);

                bool workonThreadShowProgress = false;

                var showProgress = environmentService.GetSetting("ShowProgress");
                // Only the exact value "0" keeps the work on this thread. A missing setting or any
                // other value uses the background worker and dialog.
                if (showProgress != null && showProgress == "0")
                {
                    workonThreadShowProgress = true;
                }

                if (workonThreadShowProgress)
                {
                    DoWork();
                    AfterWork();
                }
                else
                {
                    using (backgroundWorker = new BackgroundWorker())
                    {
                        backgroundWorker.DoWork += DoWork;
                        backgroundWorker.RunWorkerCompleted += BwRunWorkerCompleted;
                        // Must be true or any ReportProgress call from the work throws
                        // InvalidOperationException.
                        backgroundWorker.WorkerReportsProgress = true;
                        backgroundWorker.ProgressChanged += BackgroundWorkerProgressChanged;
                        // The work is started first; the dialog is created and shown afterwards on
                        // this thread.
                        backgroundWorker.RunWorkerAsync();

                        CreateProgressForm();
                        if (progressForm != null) progressForm.ShowProgress(Hwnd);
                    }
                    // As on this thread, a failure of the work reaches the caller and AfterWork is left out.
                    if (workError != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(workError).Throw();
                }
            }
        }

        /// <summary>
        /// A null UserState makes ToString throw; that is traced and both captions keep their old
        /// text.
        /// </summary>
        void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                State["Caption"] = e.UserState.ToString();
                State["CaptionProgress"] = e.UserState.ToString();
            }
            catch (Exception ex) { 
                Tracer.Error("SolvaVel", ex); 
            }
        }

        void CreateProgressForm()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                Services.Get<IFormProvider>(true).CreaterProgressForm(this);
                // Null when no "ProgressForm" item exists or it is not an IProgressForm, so no
                // dialog is shown or closed.
                progressForm = Items.Get("ProgressForm") as IProgressForm;
            }
        }


        /// <summary>
        /// The worker exists only if the background path ran; on the "0" path it stays null.
        /// </summary>
        protected override void OnTerminated()
        {
            if (backgroundWorker != null)
            {
                backgroundWorker.Dispose();
            }
            base.OnTerminated();
        }

        /// <summary>
        /// Methode, die vom BackgroundWorker aufgerufen wird, wenn der BackonroundWorker beendet wurde.
        /// </summary>
        void BwRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error from the background work is traced and kept for the caller; the dialog is
            // still closed, and AfterWork runs only after work that succeeded.
            workError = e.Error;
            if (e.Error != null)
            {
                Tracer.Error("SolvaVel", e.Error);
            }
            if (progressForm != null)
            {
                progressForm.Close();
            }
            if (e.Error == null) AfterWork();
        }

        /// <summary>
        /// Adapts the BackgroundWorker event to the parameterless DoWork; it runs on a pool thread,
        /// and an exception here reaches BwRunWorkerCompleted as e.Error.
        /// </summary>
        void DoWork(object sender, DoWorkEventArgs e)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                DoWork();
            }
        }
    }
}
