/*
 * Runs the Datenuebernahme for an open workbook. It binds the workbook as the running context,
 * then scans the sheets whose names match a digit pattern for rows not yet exported and shows a
 * dialog. The dialog gets that list through the shared State dictionary. When the dialog is
 * confirmed, the choices it leaves in State drive a DatenuebernahmeWorkItem child step, whose
 * Success and Error are copied back and whose target workbook becomes NewWorkbook. A failed
 * context setup or a declined dialog ends the run early with Success, Canceld and Silent all set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Steps;
using System.Text.RegularExpressions;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    /// <summary>
    /// EntryPoint
    /// </summary>
    [UsedImplicitly, WorkItem(typeof(IDatenuebernahme))]
    public sealed class DatenuebernahmeWorkerWorkItem : ContextBasedEntrypointBase, IDatenuebernahme
    {
        private ISmartPartManager smartPartManager;

        private ISmartPartManager SmartPartManager
        {
            // Resolved from Services on first access and stored in the field, so later accesses
            // reuse that same instance.
            get { return this.smartPartManager ?? (this.smartPartManager = this.Services.Get<ISmartPartManager>(true)); }
        }

        /// <summary>
        /// Gets or sets the value of the Success field
        /// </summary>
        /// <value>The success value</value>
        public bool Success { get; private set; }

        /// <summary>
        /// Gets or sets the value of the Canceld field
        /// </summary>
        public bool Canceld { get; set; }

        /// <summary>
        /// Gets or sets the value of the Error field
        /// </summary>
        /// <value>The error value</value>
        public string Error { get; private set; }

        /// <summary>
        /// Gets or sets the value of the Workbook field
        /// </summary>
        /// <value>The workbook value</value>
        public dynamic Workbook { get; set; }

        /// <summary>
        /// Gets or sets the flag signaling if the only Jahresuebernahme should be shown
        /// </summary>
        public bool ShowOnlyJahresuebernahme { get; set; }

        /// <summary>
        /// Gets or sets the value of the Silent field
        /// </summary>
        public bool Silent { get; set; }

        /// <summary>
        /// Gets or sets the new workbook
        /// </summary>
        public object NewWorkbook { get; set; }

        /// <summary>
        /// Prerequisites are fulfilled and it is start processing
        /// </summary>
        protected override void OnRunStarted()
        {
            // A missing workbook is thrown to the caller, unlike the two early exits below, which
            // end quietly.
            if (this.Workbook == null)
            {
                throw new SolvaVelException("No Workbook");
            }

            try
            {
                this.SetRunningContext(this.Workbook, true);
            }
            catch (SolvaVelException exception)
            {
                // A SolvaVelException from context setup is traced and reported through message
                // KB10078 with the workbook name. The run then counts as successful but cancelled
                // and silent.
                Tracer.Error("SolvaVel", exception);
                this.MessageManager.Show<MessageResult>("KB10078", this.Workbook.Name);
                this.Success = true;
                this.Canceld = true;
                this.Silent = true;
                return;
            }

            // A declined dialog ends with the same three flags as the context failure above.
            if (!this.Form())
            {
                this.Success = true;
                this.Silent = true;
                this.Canceld = true;
                return;
            }

            // Reads the choice from State after the dialog, replacing the value Form set from
            // ShowOnlyJahresuebernahme. The cast requires a boolean stored under that key.
            this.Jahresuebernahme = (bool)this.State["Jahresuebernahme"];

            var activeShett = this.Context.ExcelLegacyWrapper.GetActiveSheet(this.Context.Workbook);
            if (activeShett == null)
            {
                throw new SolvaVelException("No active Sheet");
            }

            this.StartDatenuebernahme(activeShett);
        }

        private void StartDatenuebernahme(object activeShett)
        {
            // The as-cast passes null to ContextQuelle when the context is not a NeuanlageContext.
            // Gobd, like Jahresuebernahme, comes from State after the dialog.
            var step = this.WorkItems.AddNew<DatenuebernahmeWorkItem>();
            step.Silent = this.Silent;
            step.ContextQuelle = this.Context as NeuanlageContext;
            step.Jahresuebernahme = this.Jahresuebernahme;
            step.Gobd = (bool)this.State["Gobd"];
            step.Run();

            // Only Success and Error are copied back; the child's cancel state is not.
            this.Success = step.Success;
            this.Error = step.Error;

            // NewWorkbook keeps its previous value when the step produced no target context.
            if (step.ContextTarget != null)
            {
                this.NewWorkbook = ((RunningContext)step.ContextTarget).Workbook;
            }
        }

        private bool Form()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // State is filled before the smart part is created, so the view bound to this work
                // item can read the unexported-sheet list, the context and whether the target is
                // visible.
                this.State["NotExported"] = this.CheckExported();
                this.State["Context"] = this.Context;
                this.State["TargetVisible"] = !this.ShowOnlyJahresuebernahme;
                this.Jahresuebernahme = this.ShowOnlyJahresuebernahme;

                // A fresh GUID gives each dialog instance its own smart part id.
                var smartPart = this.SmartPartManager.AddNewSmartPart(Guid.NewGuid().ToString(), "JahresDatenUebernahmeView", this);

                return this.Services.Get<IFormProvider>(true).ShowDialog(((IWindow)smartPart).PlatformObject, this);
            }
        }
        /// <summary>
        /// Gets or sets the value of the Jahresuebernahme field
        /// </summary>
        /// <value>The jahresuebernahme value</value>
        public bool Jahresuebernahme { get; set; }

        /// <summary>
        /// Returns the names of matching sheets with at least one unexported entry, in the order
        /// GetSheetNames yields them; an empty list means nothing is pending.
        /// </summary>
        private List<string> CheckExported()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var sheetNames = this.Context.ExcelLegacyWrapper.GetSheetNames(this.Context.Workbook);

                // Screen updating is turned off during the scan. The finally block turns it back
                // on only if it was on before, even when a sheet check throws.
                var prevScreenUpdating = this.Context.ExcelLegacyWrapper.SetScreenUpdating(false);
                var notExportedSheets = new List<string>();
                try
                {
                    foreach (var sheetName in sheetNames)
                    {
                        // The pattern is unanchored, so a name such as "Blatt 12.3456" matches
                        // while "Blatt 1.2345" is skipped.
                        var regex = Regex.Match(sheetName, @"\d{2}\.\d{4}");
                        if (regex.Success)
                        {
                            using (ISheetWrapper sheet = this.Context.ExcelLegacyWrapper.FindSheet(sheetName, this.Context.Workbook))
                            {
                                int notExported;
                                // One counting work item per sheet, disposed right after its count
                                // is read.
                                using (var workItem = this.WorkItems.AddNew<NotExportedBuchungenWorkItem>())
                                {
                                    workItem.Context = this.Context;
                                    workItem.Sheet = sheet;
                                    workItem.Run();

                                    notExported = workItem.AnzahlNotExported;
                                }

                                if (notExported > 0)
                                {
                                    notExportedSheets.Add(sheetName);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (prevScreenUpdating)
                    {
                        this.Context.ExcelLegacyWrapper.SetScreenUpdating(true);
                    }
                }

                return notExportedSheets;
            }
        }
    }
}
