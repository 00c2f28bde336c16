/*
 * The page where the export target and action are chosen. The state handlers write the selected
 * action or target into Item and ask the parent export wizard to update its action. OnRunStarted
 * publishes the GoBD and Kasse flags, shows the view and only then looks up the parent. A handler
 * that fires before that lookup, or when Parent is not an ExportWizardWorkItem, still sets Item
 * but skips the wizard update.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal sealed class WizardExportTargetWorkItem : PageBaseWorkItem
    {

		private ExportWizardWorkItem WizardInstanceWizardWorkItem
		{
			get; set;
		}

		[StateChanged("SelectedAction", ThreadOption.Publisher)]
		[UsedImplicitly]
		public void ActionChanged(object sender, StateChangedEventArgs args)
		{
            // A null value keeps the previous action, but the wizard is still notified.
            if (args.NewValue != null)
            {
				Item.Action = (ExportAction)args.NewValue;
            }
            WizardInstanceWizardWorkItem?.UpdateAction();
		}

		[StateChanged("SelectedTarget", ThreadOption.Publisher)]
		[UsedImplicitly]
		public void TargetChanged(object sender, StateChangedEventArgs args)
		{
            if (args.NewValue != null)
            {
				Item.Target = (ExportTarget) args.NewValue;
            }
            WizardInstanceWizardWorkItem?.UpdateAction();
		}

	    protected override void OnRunStarted()
		{
			State["SupportsGobd"] = Input.Context.MdtStammdaten.SupportGoBd;
			State["IsKasse"] = Input.Context.MdtStammdaten.IsKasse;
			Page = SmartPartManager.AddNewSmartPart("ExportTarget", "ExportTargetView", this);
			// Set after the view is added, so the reference is null while the view is being
			// created.
			WizardInstanceWizardWorkItem = Parent as ExportWizardWorkItem;
		}
	}
}
