/*
 * Opens the master data dialog for a workbook and saves what the user confirms. OnRunStarted binds
 * the running context to Workbook and stops with a message if WorkbookSettings.Angelegt is false.
 * Otherwise it stores the HasExportedBuchungen result in State and shows a view chosen by IsKasse.
 * Only when that dialog returns true are the master data copied into the settings and then
 * written. Each step runs as a child work item that gets this.Context.
 */
namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.WorkItemModel;
    using Torderel.SolvaVel.Interface;
    using Torderel.SolvaVel.Server.Workflow.Steps;
    using Torderel.Framework.Messages;
    using Torderel.Framework.PresentationModel.SmartParts;
    using System;

    [WorkItem(typeof(IMasterdataEntryPoint))]
    [UsedImplicitly]
    public sealed class MasterDataEntryPointWorkItem : ContextBasedEntrypointBase, IMasterdataEntryPoint, IWorkbookTransfer
    {
        public object Workbook { get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // The cast to dynamic picks the SetRunningContext overload at run time from the
                // workbook's real type. Context is read right after this call, so the call must
                // come first.
                this.SetRunningContext((dynamic)this.Workbook);

                // When Angelegt is false the run ends after the message, so no dialog opens and no
                // settings are written.
                if (!this.Context.WorkbookSettings.Angelegt)
                {
                    this.ShowMessage("KB10001");

                    return;
                }

                // This is set before ShowStamdaten runs, so the value is already in State while
                // the dialog is open.
                this.State["Exported"] = this.HasExportedBuchungen();

                // The copy runs before WriteSettingsWorkItem, and both get the same Context. A
                // false dialog result skips both steps.
                if (this.ShowStamdaten())
                {
                    this.CopyData();

                    using (var writeSettingsWorkItem = WorkItems.AddNew<WriteSettingsWorkItem>())
                    {
                        writeSettingsWorkItem.Context = this.Context;
                        writeSettingsWorkItem.Run();
                    }
                }
            }
        }

        void CopyData()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var copyStammdatenToSettingsWorkItem = WorkItems.AddNew<CopyStammdatenToSettingsWorkItem>())
                {
                    copyStammdatenToSettingsWorkItem.Context = this.Context;
                    copyStammdatenToSettingsWorkItem.Run();
                }
            }
        }

        /// <summary>
        /// The child's HasExported is read after Run and before the using block disposes the child.
        /// </summary>
        bool HasExportedBuchungen()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var hasExportedBuchungenWorkItem = WorkItems.AddNew<HasExportedBuchungenWorkItem>())
                {
                    hasExportedBuchungenWorkItem.Context = this.Context;
                    hasExportedBuchungenWorkItem.Run();
                    return hasExportedBuchungenWorkItem.HasExported;
                }
            }
        }

        void ShowMessage(string meldung, params string[] param)
        {
            this.Services.Get<IMessageManager>(true).Show(meldung, param);
        }

        /// <summary>
        /// State gets the current MdtStammdaten and EditMode = true. A new Guid id means each call
        /// adds a new smart part, and the method returns whatever ShowForm returns.
        /// </summary>
        bool ShowStamdaten()
        {
            State["Stammdaten"] = this.Context.MdtStammdaten;
            State["EditMode"] = true;

            bool result;

            var helper = this.Items.AddNew<DialogHelper>();
            ISmartPart s;
            s = helper.AddNewSmartPart(Guid.NewGuid().ToString(), this.Context.MdtStammdaten.IsKasse ? "Torderel.SolvaVel.Presentation.MandantKasseView" : "Torderel.SolvaVel.Presentation.MandantView");

            result = helper.ShowForm("StammdatenView", s);


            return result;
        }
    }
}
