/*
 * Prepares a target workbook context by running a fixed sequence of child work items: open the
 * Vorlage, read settings and sort settings, copy Stammdaten into the settings, let a subclass
 * adjust them, write them, read again, create the Erfassung and write once more. Each child is
 * created with WorkItems.AddNew, given ContextTarget, run and disposed. When a checked child
 * fails, its Error is copied here and Success is set to false. The Excel application captured
 * after opening the Vorlage is kept until OnTerminated hands it to IExcelAccessService for
 * release.
 */
using System;

using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.Steps;

using System.Runtime.InteropServices;

namespace Torderel.SolvaVel.Server.Workflow
{
    /// <summary>
    /// ContextTarget must be set before DoNeuanlage runs, because it is dereferenced at once.
    /// ContextQuelle may stay null.
    /// </summary>
    public abstract class BaseAnlageWorkItem : ProgressServerWorkflowWorkItem, IStatus
    {
        #region Private Properties

        /// <summary>
        /// Der Excel-Kontext der Quelldatei
        /// </summary>
        public NeuanlageContext ContextQuelle { get; set; }

        /// <summary>
        /// Der Excel-Kontext der Zieldatei
        /// </summary>
        public NeuanlageContext ContextTarget { get; set; }

        /// <summary>
        /// Die Excel-Application
        /// </summary>
        private dynamic applicationTarget { get; set; }

        #endregion

        #region IStatus Implementation

        /// <summary>
        /// In this class, only the failure paths write Error and Success, and Success is only ever
        /// set to false.
        /// </summary>
        public string Error { get; protected set; }

        public bool Success { get; protected set; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns false as soon as OpenVorlage, ReadSortSettings or either ReadSettings call
        /// fails. Failures in WriteStammdaten or CreateErfassung only set Success and Error, and
        /// the method still returns true.
        /// </summary>
        protected bool DoNeuanlage()
        {
            using (Tracer.TraceMethod())
            {
                // SheetConstants is built from MdtStammdaten only when none exists, so constants
                // already on the context are kept.
                if (ContextTarget.Constants == null)
                {
                    ContextTarget.Constants = new SheetConstants(ContextTarget.MdtStammdaten);
                }

                // 1) Vorlage 
                SetCaption("Öffne Vorlage");
                if (!OpenVorlage())
                {
                    return false;
                }

                // 2) Leseschritt
                SetCaption("Lese Daten");
                if (!this.ReadSettings(ContextTarget))
                {
                    return false;
                }
                if (!ReadSortSettings(ContextTarget))
                {
                    return false;
                }

                // 3) Im MemoryTarget wird das Quell-Setting mit den relevanten Stammdaten aktualisiert
                this.CopyData();

                // 4) Spezielle Aktualisierung der Stammdaten (Rundsatz bspw.) erledigen
                UpdateSettings();



                // 4) Die Daten in das Excel-Sheet schreiben
                SetCaption("Schreibe Stammdaten");
                // WriteStammdaten runs CopyData again before writing, so in this first pass the
                // copy happens twice, once before and once after UpdateSettings.
                WriteStammdaten();

                // 5) Leseschritt VP
                SetCaption("Lese Daten");
                // Reading again replaces ContextTarget.WorkbookSettings with what the sheet now
                // holds before CreateErfassung runs on that context.
                if (!this.ReadSettings(ContextTarget))
                {
                    return false;
                }

                // 6) Startwerte und Erfassung auf der Vorlage aktualisieren
                CreateErfassung();

                // 7) Die Daten in das Excel-Sheet schreiben
                SetCaption("Schreibe Stammdaten");
                WriteStammdaten();



                return true;

            }
        }

        /// <summary>
        /// A null context or null Workbook leaves applicationTarget unchanged. When present, the
        /// legacy wrapper receives the same application object.
        /// </summary>
        private void SetApplication(RunningContext context)
        {
            if(context == null)
            {
                return;
            }

            // ExcelApplication holen           
            if (context.Workbook != null)
            {
                this.applicationTarget = context.Workbook.Application;

                // Ist bei manchen Anlagen im Legacy Wrapper benötigt
                if (context.ExcelLegacyWrapper != null)
                {
                    context.ExcelLegacyWrapper.SetApplication(this.applicationTarget);
                }
            }

        }


        /// <summary>
        /// On success the child's SheetSettings replaces context.WorkbookSettings. On failure that
        /// property is not assigned.
        /// </summary>
        protected bool ReadSettings(NeuanlageContext context)
        {
            using (Tracer.TraceMethod(context))
            using (var item = WorkItems.AddNew<ReadSettingsWorkItem>())
            {
                item.Context = context;

                item.Run();

                if (!item.Success)
                {
                    Success = false;
                    Error = item.Error;
                    return false;
                }

                context.WorkbookSettings = item.SheetSettings;
            }
            return true;
        }

        /// <summary>
        /// Unlike ReadSettings, nothing is copied back into the context here. Only success or
        /// failure is reported.
        /// </summary>
        protected bool ReadSortSettings(NeuanlageContext context)
        {
            using (Tracer.TraceMethod(context))
            using (var item = WorkItems.AddNew<ReadSortSettingsWorkItem>())
            {
                item.Context = context;
                item.Run();

                if (!item.Success)
                {
                    Success = false;
                    Error = item.Error;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Die Überabeitung von Settings kann in der Ableitungsklasse erfasgen
        /// </summary>
        protected virtual void UpdateSettings()
        {

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Has no return value, so callers learn of a failed write only through Success and Error.
        /// </summary>
        private void WriteStammdaten()
        {
            using (Tracer.TraceMethod())
            {
                CopyData();

                using (var item = WorkItems.AddNew<WriteSettingsWorkItem>())
                {
                    item.Context = ContextTarget;

                    item.Run();

                    if (!item.Success)
                    {
                        Success = false;
                        Error = item.Error;
                    }
                }
            }
        }

        /// <summary>
        /// The child's Success is not checked, so this step never stops the sequence or sets Error.
        /// </summary>
        private void CopyData()
        {
            using (Tracer.TraceMethod())
            using (var item = WorkItems.AddNew<CopyStammdatenToSettingsWorkItem>())
            {
                item.Context = ContextTarget;

                item.Run();
            }
        }

        private void CreateErfassung()
        {
            using (Tracer.TraceMethod())
            using (var item = WorkItems.AddNew<CreateErfassungWorkItem>())
            {
                item.ContextTarget = ContextTarget;

                // Datenuebernahme is true exactly when a source context has been set.
                item.Datenuebernahme = ContextQuelle != null;

                item.Progress = this;

                item.Run();

                if (!item.Success)
                {
                    Success = false;
                    Error = item.Error;
                }
            }
        }

        private bool OpenVorlage()
        {
            using (Tracer.TraceMethod())
            using (var item = WorkItems.AddNew<OpenVorlageWorkItem>())
            {
                item.Context = ContextTarget;
                // Which Vorlage is opened depends on the Typ of the target's MdtStammdaten.
                item.Anlage = ContextTarget.MdtStammdaten.Typ;

                item.Run();

                if (!item.Success)
                {
                    Success = false;
                    Error = item.Error;

                    return false;
                }

                // Auf das frisch erstellte Sheet eine Referenz bauen
                SetApplication(ContextTarget);
            }
            return true;
        }
        #endregion
        #region Overrides of ServerWorkflowWorkItem

        /// <summary>
        /// Release happens only if an application was captured. A COMException is logged and
        /// swallowed, and in that case applicationTarget stays set.
        /// </summary>
        protected override void OnTerminated()
        {
            // Wir weisen noch einmal explizit auf "null" zu
            if (this.applicationTarget != null)
            {
                try
                {
                    // Collecting, waiting for finalizers and collecting again lets unreferenced
                    // COM wrappers be finalized before the application is released.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    Services.Get<IExcelAccessService>(true).Release(this.applicationTarget);

                    this.applicationTarget = null;
                }
                catch (COMException ex)
                {
                    Tracer.Error(ex);
                }
            }

        }

        #endregion

    

    }
}
