/*
 * Gathers the export's output files as e-mail attachments, stores them and the export path in the
 * work item's state, and shows an e-mail log view and a modal e-mail form. While the form is open,
 * every change of the "SelectedEMail" state is copied into Result by SelectedEMailChanged.
 * Confirming the dialog adds the attachment list to Result. Cancelling sets Result to null, which
 * later steps can use to tell that the e-mail was dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// Implements the WorkItem "EMailFormWorkItem".
    /// </summary>
    internal class EMailFormWorkItem : StepWorkItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets the export output.
        /// </summary>
        /// <value>The export output.</value>
        public ExportOutput ExportOutput { get; set; }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        public RunningContext Context { get; set; }

        /// <summary>
        /// A new instance is made on each run. It is null after a cancelled dialog.
        /// </summary>
        public EmailOutput Result { get; set; }

        #endregion

        #region Event handler

        /// <summary>
        /// Called when the WorkItem started.
        /// </summary>
        protected override void OnRunStarted()
        {
            // Cast throws InvalidCastException if the output is not a BaseExportOutput or a target
            // is not an ExportOutputTarget. Targets with no ExportFile still add an entry.
            List<string> attachements =
                ((BaseExportOutput)this.ExportOutput).Targets.Cast<ExportOutputTarget>().ToList()
                    .Select(item => item.ExportFile).ToList();

            // Written before the smart parts are created, so both values are already in State when
            // the views are added to this work item.
            State["Exportpath"] = ExportOutput.ExportPfad;
            State["Attachments"] = attachements;

            // Must exist before the dialog opens, because SelectedEMailChanged writes into it
            // while the form is shown.
            Result = new EmailOutput();
            var smartpartmanager = Services.Get<ISmartPartManager>(true);

            var log = smartpartmanager.AddNewSmartPart(Guid.NewGuid().ToString(), "EmailView", this);
            var form = smartpartmanager.AddNewSmartPart(Guid.NewGuid().ToString(), "EmailForm", this);

            // The log view is shown only if the "dsEmail" workspace is found. Otherwise it is only
            // added.
            var workspace = Services.Get<IWorkspaceManager>(true).GetWorkspace("dsEmail", this);
            if (workspace != null)
                workspace.Show(log);

            // ShowDialog blocks until the form closes. A true result means the user confirmed.
            if (Services.Get<IFormProvider>(true).ShowDialog(((IWindow)form).PlatformObject, this))
            {
                Result.Attachements = attachements;
            }
            else
            {
                Result = null;
            }
            base.OnRunStarted();
        }

        /// <summary>
        /// Called when the state <c>SelectedEMail</c> has Changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">Instance containing the event data.</param>
        [StateChanged("SelectedEMail", ThreadOption.UserInterface)]
        public void SelectedEMailChanged(object sender, StateChangedEventArgs args)
        {
            // Because of the as cast, a new value that is not an EMail stores null.
            Result.SelectedEmail = args.NewValue as EMail;
        }
        #endregion
    }
}
