/*
 * The e-mail wizard page. On start it publishes the export path and a fresh attachment list into
 * State, adds the EmailView smart part and takes the currently selected e-mail from State. Later
 * selections reach Item.EMail through the state change handler. Validate passes only once the
 * attachment list holds at least one entry.
 */
using System.Collections.Generic;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class WizardExportEmailWorkItem : PageBaseWorkItem
    {
	    public override bool Validate()
		{
            return Item.EMailAttachment != null && Item.EMailAttachment.Count > 0;
		}

		protected override void OnRunStarted()
		{
			State["Exportpath"] = Item.ExportPfad;
			// A new list on every start drops attachments from an earlier visit of this page.
			Item.EMailAttachment = new List<string>();
			State["Attachments"] = Item.EMailAttachment;
            Page = SmartPartManager.AddNewSmartPart("EmailView", "EmailView", this);
            // Reads whatever selection State already holds; a missing or non-EMail value gives
            // null here.
            Item.EMail = State["SelectedEMail"] as EMail;

		}

		[StateChanged("SelectedEMail", ThreadOption.Publisher)]
		public void SelectedEMailChanged(object sender, StateChangedEventArgs args)
		{
			Item.EMail = args.NewValue as EMail;
		}
	}
}
