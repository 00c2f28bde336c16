/*
 * Binds a work item to a workbook by building a RunningContext, filling it with settings read by a
 * child ReadSettingsWorkItem and the objects derived from them, then handing the workbook's
 * application object to the Excel wrapper. Subclasses call SetRunningContext before using Context.
 * Services are resolved on first use and cached. On termination the wrapper is disposed, the
 * context dropped and the application COM object released.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Steps;
using System;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    public class ContextBasedEntrypointBase : UIWorkItem
    {
        public bool Result { get; set; }
        /// <summary>
        /// Assigned only in SetRunningContext and cleared to null in OnTerminated.
        /// </summary>
        protected RunningContext Context { get; private set; }

        /// <summary>
        /// Any failure while building the context is wrapped in a SolvaVelException, with the
        /// original exception kept as the inner exception.
        /// </summary>
        protected void SetRunningContext(dynamic workbook, bool neuanlageTyp = false)
        {
            using (Tracer.TraceMethod("SolvaVel", this, workbook, neuanlageTyp))
            {
                try
                {
                    // True builds a NeuanlageContext, which is assigned to Context, so it is a
                    // RunningContext too.
                    if (neuanlageTyp)
                    {
                        Context = new NeuanlageContext { Workbook = workbook };
                    }
                    else
                    {
                        Context = new RunningContext { Workbook = workbook };
                    }
                    // InitializeContext must run first: it creates the ExcelLegacyWrapper that
                    // SetApplication passes the application to.
                    InitializeContext();
                    SetApplication();
                }
                catch (Exception ex)
                {
                    throw new SolvaVelException("Fehler beim Initialisieren des Contexts", ex);
                }
            }
        }

        private void InitializeContext()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // The child work item is disposed once its SheetSettings are copied into the
                // context.
                using (var readSettingsWorkItem = WorkItems.AddNew<ReadSettingsWorkItem>())
                {
                    readSettingsWorkItem.Context = Context;
                    readSettingsWorkItem.Run();
                    Context.WorkbookSettings = readSettingsWorkItem.SheetSettings;
                }
                // Order matters: Stammdaten is built from the settings and SheetConstants from
                // Stammdaten.
                Context.MdtStammdaten = new Stammdaten(Context.WorkbookSettings);
                Context.Constants = new Torderel.SolvaVel.Interface.DataObjects.SheetConstants(Context.MdtStammdaten);
                Context.ExcelLegacyWrapper = ExcelAccessService.CreateExcelLegacyWrapper(this);
            }
        }

        private IExcelAccessService excelAccessService;
        /// <summary>
        /// Resolved on first access and then reused from the field.
        /// </summary>
        protected IExcelAccessService ExcelAccessService => excelAccessService ?? (excelAccessService = Services.Get<IExcelAccessService>(true));

        private IEnvironmentService environmentService;
        protected IEnvironmentService EnvironmentService => environmentService ?? (environmentService = Services.Get<IEnvironmentService>(true));

        private IMessageManager messageManager;
        protected IMessageManager MessageManager => messageManager ?? (messageManager = Services.Get<IMessageManager>(true));

        private dynamic application;
        private void SetApplication()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Returns without setting application when there is no context or workbook, so
                // OnTerminated has nothing to release.
                if (Context == null) return;
                if (Context.Workbook == null) return;
                application = Context.Workbook.Application;
                if (Context.ExcelLegacyWrapper != null)
                {
                    Context.ExcelLegacyWrapper.SetApplication(application);
                }
            }
        }

        protected override void OnTerminated()
        {
            // Returns when SetRunningContext never assigned a context.
            if (Context == null) return;
            try
            {
                Context.ExcelLegacyWrapper?.Dispose();
                Context = null;
                if (application != null)
                {
                    // Collects and waits for finalizers twice before releasing the COM object, so
                    // unreachable wrappers are finalized first.
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    System.GC.Collect();
                    if (System.Runtime.InteropServices.Marshal.IsComObject(application))
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(application);
                    }
                }
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException) { }
            catch (System.Runtime.InteropServices.COMException) { }
        }
    }
}
