/*
 * Sends the e-mail chosen in the form step through MAPI. If the e-mail provider plug-in is not yet
 * loaded, it is loaded and activated first. The message is then built with a placeholder-filled
 * subject, recipient, copy and body, and every path in Target.Attachements is attached. Target and
 * Target.SelectedEmail are used without null checks, so both must be set before Run.
 */
using System;
using Torderel.Framework.BasisdiensteEMailConfig;
using Torderel.Framework.BasisdiensteEMailProvider;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
    /// <summary>
    /// Implements the WorkItem "SendEmailWorkItem".
    /// </summary>
    internal class SendEmailWorkItem : StepWorkItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>The target.</value>
        public EmailOutput Target { get; set; }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        public RunningContext Context { get; set; }

        #endregion

        #region Event handler

        /// <summary>
        /// Called when the WorkItem started.
        /// </summary>
        protected override void OnRunStarted()
        {
            // The plug-in manager comes from the root work item. The provider is fetched from this
            // item's Services only after activation.
            var plugins = RootWorkItem.Services.Get<IPlugInManager>(true);
            if (!plugins.IsPlugInLoaded("Torderel.Framework.BasisdiensteEMailProvider"))
            {
                plugins.LoadPlugIn("Torderel.Framework.BasisdiensteEMailProvider");
                plugins.ActivatePlugIns();
            }

            var mapiEmail = Services.Get<IBasisdiensteEMailProvider>().CreateMapiEMail();
            mapiEmail.hiddenFlag = false;
            mapiEmail.Subject = GetBetreff();
            // Null recipient, copy and message fields are replaced with empty strings.
            mapiEmail.AddTo(Target.SelectedEmail.Empfaenger ?? "");
            mapiEmail.AddCc(Target.SelectedEmail.Kopie ?? "");
            mapiEmail.Text = Target.SelectedEmail.Nachricht?? "";

            // Every attachment is marked as Confidential.
            foreach (string attachement in Target.Attachements)
                mapiEmail.AddAttachment(attachement, ContentConfidentialityState.Confidential, false);


            // AutomaticSend asks the provider to send the message without showing it for editing.
            var mapiWayData = new MapiWayData
                {
                    MapiTransmissionType = EMailTransmissionType.AutomaticSend,
                };
            mapiEmail.Send(mapiWayData);
        }


        #endregion

        /// <summary>
        /// Fills %AktDatum% with today's short date and %SolvaVelTyp% with the bookkeeping type;
        /// Betreff must not be null.
        /// </summary>
        private string GetBetreff()
        {
            // The date uses the current culture's short date format.
            var result = Target.SelectedEmail.Betreff.Replace("%AktDatum%", DateTime.Now.ToShortDateString());
            // IsKasse is checked before IsWareneingang. If neither is set, the type is
            // "Warenausgang".
            var typ = Context.MdtStammdaten.IsKasse ? "Kassenerfassung" : (Context.MdtStammdaten.IsWareneingang ? "Wareneingang" : "Warenausgang");
            result = result.Replace("%SolvaVelTyp%", typ);
            return result;
        }

    }
}
