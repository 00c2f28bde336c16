/*
 * Runs a ProgressWorkItem's DoWork either on the calling thread or on a BackgroundWorker while a
 * progress form is shown. BeforeWork can cancel the run, and AfterWork runs once the work finishes
 * without error. The worker's progress reports become captions in the work item state, and its
 * completion handler closes the form.
 */
using System;
using System.ComponentModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Workflow
{
  public class ProgressLauncherWorkItem : ProgressWorkItem
  {
    private IProgressForm progressForm;
    private BackgroundWorker backgroundWorker;
    /// <summary>
    /// Written by the completion handler and read once ShowProgress returns, to rethrow a worker
    /// failure on this thread.
    /// </summary>
    private Exception workError;

    protected override void OnTerminated()
    {
      // Disposes the worker again if one was created; OnRunStarted already disposes it in its
      // finally block.
      this.backgroundWorker?.Dispose();
      base.OnTerminated();
    }

    protected override void OnRunStarted()
    {
      using (Tracer.TraceMethod("SolvaVel", (object) this))
      {
        // With a context, the Excel application window handle is read through the dynamic legacy
        // wrapper and later passed to ShowProgress.
        if (this.Context != null)
          this.Hwnd = (int) ((dynamic) this.Context.ExcelLegacyWrapper.GetApplication()).Hwnd;
        if (!this.BeforeWork())
          return;
        IEnvironmentService service = this.Services.Get<IEnvironmentService>(true);
        bool flag = false;
        dynamic showProgress = service.GetSetting("ShowProgress");
        // Only a ShowProgress setting equal to "0" runs the work synchronously without a form; a
        // missing setting or any other value uses the background worker.
        if (showProgress != null && showProgress == "0")
          flag = true;
        if (flag)
        {
          this.DoWork();
          this.AfterWork();
        }
        else
        {
          this.backgroundWorker = new BackgroundWorker();
          try
          {
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BwRunWorkerCompleted);
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.backgroundWorker.RunWorkerAsync();
            // The form is created only after the worker has started, so progressForm can still be
            // null when the completion handler runs, which its null-conditional call allows.
            this.CreateProgressForm();
            this.progressForm?.ShowProgress(this.Hwnd);
            // As on this thread, a failure of the work reaches the caller and AfterWork is left out.
            if (this.workError != null)
              System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(this.workError).Throw();
          }
          finally
          {
            // Disposing here does not stop the running worker, whose completion handler still
            // closes the form and, after success, calls AfterWork.
            this.backgroundWorker.Dispose();
          }
        }
      }
    }

    private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      try
      {
        // Both captions receive the same text; a null UserState makes ToString throw, which is
        // caught and only logged.
        this.State["Caption"] = (object) e.UserState.ToString();
        this.State["CaptionProgress"] = (object) e.UserState.ToString();
      }
      catch (Exception ex)
      {
        Tracer.Error("SolvaVel", ex);
      }
    }

    private void CreateProgressForm()
    {
      using (Tracer.TraceMethod("SolvaVel", (object) this))
      {
        this.Services.Get<IFormProvider>(true).CreaterProgressForm((UIWorkItem) this);
        this.progressForm = this.Items.Get("ProgressForm") as IProgressForm;
      }
    }

    private void BwRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      this.workError = e.Error;
      if (e.Error != null)
        Tracer.Error("SolvaVel", e.Error);
      // The form is closed before AfterWork; a worker error is logged and kept for the caller, and
      // AfterWork runs only after work that succeeded.
      this.progressForm?.Close();
      if (e.Error == null)
        this.AfterWork();
    }

    private void DoWork(object sender, DoWorkEventArgs e)
    {
      using (Tracer.TraceMethod("SolvaVel", (object) this))
        this.DoWork();
    }
  }
}
