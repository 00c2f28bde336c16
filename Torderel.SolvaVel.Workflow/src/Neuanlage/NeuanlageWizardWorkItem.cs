/*
 * Runs a "Neuanlage" wizard whose steps all edit one shared Stammdaten record. Start discards any
 * previous wizard work item and lets the lazy WizardWorkItem property load the MicroParts plug-in
 * and fetch a new wizard. It then builds the node list and runs the wizard. Each middle step is a
 * child work item that is added, run and tied to the node built from its page. Changing the
 * record's Anlagentyp swaps which of the two master-data steps is active, and the step-selection
 * handler validates or preloads steps as the user moves.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.MicroParts.Wizard;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.SolvaVel.Interface;
using System;

namespace Torderel.SolvaVel.Workflow.Neuanlage
{
	public class NeuanlageWizardWorkItem : UIWorkItem
	{
		private IMessageManager messageManager;
		private ISmartPartManager smartPartManager;
		private IWizardWorkItem wizardWorkItem;

		/// <summary>
		/// These step work items are created in BuildPagePage1ToX, and both event handlers
		/// dereference them, so they expect Start to have run first.
		/// </summary>
		private WizardTargetWorkItem wizardTargetWorkItem;
		private WizardStammkasseWorkItem wizardStammKasseWorkItem;
		private SummaryWorkItem wizardSummaryKasse;
		private WizardStammWareWorkItem wizardStammWareWorkItem;

		public NeuanlageWizardWorkItem()
		{
			Item = new Stammdaten();
			Item.AnlagenTypChanged += OnAnlagenTypChanged;
		}

		private void OnAnlagenTypChanged(object sender, EventArgs e)
		{
			var state = wizardStammKasseWorkItem.Node.State;
			// Only one master-data step is active at a time. For example, IsKasse true with the
			// Kasse node Deactivated sets Kasse to Normal and Ware to Deactivated. When the state
			// already matches, nothing changes and the tree is not refreshed.
			var nextState = Item.IsKasse ? WizardNodeState.Normal : WizardNodeState.Deactivated;
			if (state != nextState)
			{
				// Schritte umschalten
				wizardStammKasseWorkItem.Node.State = nextState;
				wizardStammWareWorkItem.Node.State = nextState == WizardNodeState.Normal
															? WizardNodeState.Deactivated
															: WizardNodeState.Normal;
				wizardWorkItem.UpdateTree(wizardTargetWorkItem.Node);
			}
		}

		[NotNull]
		public Stammdaten Item { get; }

		private IMessageManager MessageManager
		{
			get { return messageManager ?? (messageManager = Services.Get<IMessageManager>(true)); }
		}

		private ISmartPartManager SmartPartManager
		{
			get { return smartPartManager ?? (smartPartManager = Services.Get<ISmartPartManager>()); }
		}

		private IWizardWorkItem WizardWorkItem
		{
			get
			{
				// The plug-in is loaded and activated before the work item manager is asked for an
				// IWizardWorkItem under RootWorkItem. The result is cached in the field until
				// Start clears it.
				if (wizardWorkItem == null)
				{
					var plugInManager = RootWorkItem.Services.Get<IPlugInManager>(true);

					plugInManager.LoadPlugIn("Torderel.Framework.MicroParts");
					plugInManager.ActivatePlugIns();

					var workItemManager = Services.Get<IWorkItemManager>(true);
					wizardWorkItem = workItemManager.GetWorkItem<IWizardWorkItem>(RootWorkItem);
				}
				return wizardWorkItem;
			}
		}

		private RunningContext Context { get; set; }

		/// <summary>
		/// Set to true only by WizardFinished, so it stays false if the wizard is left without
		/// finishing.
		/// </summary>
		public bool Succesfully { get; set; }

		protected override void OnTerminated()
		{
			Item.AnlagenTypChanged -= OnAnlagenTypChanged;
		}

		internal virtual void Start(IWorkspace workspace)
		{
			(wizardWorkItem as UIWorkItem)?.Terminate();
			wizardWorkItem = null;
			PrepareWizard(workspace);
			BuildWizardPages();
			WizardWorkItem.RunWizard();
		}

		protected virtual void BuildPageFinished()
		{
			var smartPart = SmartPartManager.AddNewSmartPart(Guid.NewGuid().ToString(), "StartView", this);
			WizardWorkItem.AddNode("Finished", "Finished", smartPart, "Finished", WizardNodeState.Normal);
		}

		protected virtual void BuildPageStartPage()
		{
			var smartPart = SmartPartManager.AddNewSmartPart(Guid.NewGuid().ToString(), "StartView", this);
			WizardWorkItem.AddNode("Start", "Startseite", smartPart, "Startseite", WizardNodeState.Normal);
		}

		protected virtual void InitializeLayout()
		{
			// This first access goes through the property, which fills the field; the lines below
			// use the field directly and rely on that order.
			WizardWorkItem.SettingsKey = "WizardSettings";
			wizardWorkItem.InitialStartPosition = StartPosition.CenterParent;
			wizardWorkItem.Mode = WizardMode.Wizard;
			wizardWorkItem.FinishButtonAlwaysEnabled = false;
			wizardWorkItem.PictureBoxWidth = 175;
			wizardWorkItem.InfoTextHeight = 40;

			wizardWorkItem.Title = "Neuanlage";
			wizardWorkItem.Height = 600;
			wizardWorkItem.MinHeight = 600;
			wizardWorkItem.MinWidth = 800;
			wizardWorkItem.Width = 960;
			wizardWorkItem.ShowInTaskbar = false;
			wizardWorkItem.Workspace = null;
			wizardWorkItem.FinishButtonText = "Fertig stellen";
			wizardWorkItem.ShowStartPage = false;
			wizardWorkItem.ShowEndPage = false;

			// These subscriptions happen only here, and PrepareWizard calls this method only for a
			// null workspace, so with a workspace neither WizardFinished nor the step checks are
			// wired.
			wizardWorkItem.WizardFinished += WizardFinished;
			wizardWorkItem.StepSelected += WizardWorkItemStepSelected;
		}

		private void BuildPagePage1ToX()
		{
			wizardTargetWorkItem = WorkItems.AddNew<WizardTargetWorkItem>();
			wizardTargetWorkItem.Run();
			// Each step is run before its Page is handed to AddNode, and the returned node is
			// stored on the step so the handlers can compare against it.
			wizardTargetWorkItem.Node = WizardWorkItem.AddNode("Target", "Erfassungsvariante", wizardTargetWorkItem.Page,
															   "Wählen Sie eine der nachfolgenden Erfassungsvarianten aus.",
															   WizardNodeState.Normal);

			wizardStammKasseWorkItem = WorkItems.AddNew<WizardStammkasseWorkItem>();
			wizardStammKasseWorkItem.Run();
			wizardStammKasseWorkItem.Node = WizardWorkItem.AddNode("Stammdaten", "Stammdaten", wizardStammKasseWorkItem.Page, "Hinterlegen Sie die Stammdaten.", WizardNodeState.Normal);

			wizardStammWareWorkItem = WorkItems.AddNew<WizardStammWareWorkItem>();
			wizardStammWareWorkItem.Run();
			// The Ware step starts Deactivated and the Kasse step Normal, the same layout
			// OnAnlagenTypChanged produces when IsKasse is true.
			wizardStammWareWorkItem.Node = WizardWorkItem.AddNode("Stammdaten", "Stammdaten", wizardStammWareWorkItem.Page, "Hinterlegen Sie die Stammdaten.", WizardNodeState.Deactivated);

			wizardSummaryKasse = WorkItems.AddNew<SummaryWorkItem>();
			wizardSummaryKasse.Run();
			wizardSummaryKasse.Node = WizardWorkItem.AddNode("Zusammenfassung", "Zusammenfassung", wizardSummaryKasse.Page, "Zusammenfassung", WizardNodeState.Normal);
		}

		private void BuildWizardPages()
		{
			WizardWorkItem.ClearNodes();
			BuildPageStartPage();
			BuildPagePage1ToX();
			BuildPageFinished();
		}

		private void PrepareWizard(IWorkspace workspace)
		{
			if (workspace == null)
			{
				InitializeLayout();
			}
		}

		private void WizardFinished(object sender, EventArgs e)
		{
			Succesfully = true;
		}

		/// <summary>
		/// Moving back to the capture variant never validates. Leaving it needs a chosen variant
		/// and preloads the next master-data step. Leaving a master-data step cancels the move when
		/// validation fails.
		/// </summary>
		private void WizardWorkItemStepSelected(object sender, WizardCancelSelectionEventArgs e)
		{
			// Moving to the target node skips every check and leaves Cancel as it arrived.
			if (e.NodeToSelect != wizardTargetWorkItem.Node)
			{
				if (e.CurrentNode == wizardTargetWorkItem.Node)
				{
					// Ohne gewählte Variante geht es nicht weiter
					e.Cancel = !wizardTargetWorkItem.Validate();

					// Vorladen
					if (e.NodeToSelect == wizardStammKasseWorkItem.Node)
					{
						// Preloading runs even when the validation above has just cancelled the
						// move.
						wizardStammKasseWorkItem.Update();
					}
					if (e.NodeToSelect == wizardStammWareWorkItem.Node)
					{
						wizardStammWareWorkItem.Update();
					}
				}
				// Each branch tests a different current node, so at most one assignment to Cancel
				// runs per selection.
				if (e.CurrentNode == wizardStammKasseWorkItem.Node && e.NodeToSelect != wizardTargetWorkItem.Node)
				{
					e.Cancel = !wizardStammKasseWorkItem.Validate();
				}
				if (e.CurrentNode == wizardStammWareWorkItem.Node && e.NodeToSelect != wizardTargetWorkItem.Node)
				{
					e.Cancel = !wizardStammWareWorkItem.Validate();
				}
			}
			// The summary is refreshed on every allowed move to it, whichever node the user comes
			// from.
			if (e.Cancel == false && e.NodeToSelect == wizardSummaryKasse.Node)
			{
				wizardSummaryKasse.ShowZusammenfassung();
			}
		}
	}
}
