/*
 * Runs the export wizard. Start discards any earlier wizard host, preselects the chosen month,
 * builds the page nodes and runs the wizard. Every page work item gets the same Item and Input
 * through AddContext. UpdateAction shows or hides pages to match the chosen action and target.
 * WizardWorkItemStepSelected checks each step and can cancel it with a message. On finish,
 * CreateOutput turns Item into an export or e-mail output and stores it in Result.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.MicroParts.Wizard;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class ExportWizardWorkItem : UIWorkItem
	{
		/// <summary>
		/// Set once in the constructor and never reassigned, since the property has no setter.
		/// </summary>
		[NotNull]
		public WizardControllerItem Item { get; }

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this is true for any Export and for RedoExport only
		/// when IsGobd is set. For example, RedoExport without GoBD gives false, and
		/// UpdateEinstellungen then hides every settings page.
		/// </summary>
		public bool IsExport => Item.Action == ExportAction.Export || Item.Action == ExportAction.RedoExport && IsGobd;

		/// <summary>
		/// Start sets this from Context.MdtStammdaten.SupportGoBd before any page is built.
		/// </summary>
		public bool IsGobd { get; set; }

		/// <summary>
		/// Stays null until the wizard raises WizardFinished.
		/// </summary>
		public BaseExportOutput Result { get; private set; }

		private RunningContext Context { get; set; }

		private WizardExportRedoWorkItem exportRedo;

		private WizardExportSettingsAsciiItem exportAsciiSettings;

		private WizardExportSettingsExcelWorkItem exportExcelSettings;

		private WizardExportMonthsWorkItem exportMonths;

		private WizardExportSettingsWorkItem exportSettings;

		private WizardExportTargetWorkItem exportTargetWorkItem;

		private IMessageManager messageManager;

		private ISmartPartManager smartPartManager;

		private WizardSummaryWorkItem summaryWorkItem;

		private IWizardWorkItem wizardWorkItem;

		/// <summary>
		/// Resolved from Services on first use and cached in the field.
		/// </summary>
		private IMessageManager MessageManager => messageManager ?? (messageManager = Services.Get<IMessageManager>(true));

		private ISmartPartManager SmartPartManager => smartPartManager ?? (smartPartManager = Services.Get<ISmartPartManager>());

		/// <summary>
		/// On first use this loads and activates the MicroParts plug-in before asking the work item
		/// manager for the wizard. The result is cached until Start clears the field.
		/// </summary>
		private IWizardWorkItem WizardWorkItem
		{
			get
			{
				if (wizardWorkItem == null)
				{
					IPlugInManager plugInManager = RootWorkItem.Services.Get<IPlugInManager>(true);
					plugInManager.LoadPlugIn("Torderel.Framework.MicroParts");
					plugInManager.ActivatePlugIns();
					IWorkItemManager workItemManager = Services.Get<IWorkItemManager>(true);
					wizardWorkItem = workItemManager.GetWorkItem<IWizardWorkItem>(RootWorkItem);
				}
				return wizardWorkItem;
			}
		}

		private WizardExportEmailWorkItem emailWorkItem;

		public ExportWizardWorkItem()
		{
			Item = new WizardControllerItem();
		}

		/// <summary>
		/// Start reads Input.Context and its MdtStammdaten without a null check, so Input and its
		/// Context must be set before Start is called.
		/// </summary>
		public InputStruct Input { private get; set; }

		internal virtual void Start(IWorkspace workspace)
		{
			(wizardWorkItem as WorkItem)?.Terminate();
			wizardWorkItem = null;
			Context = Input.Context;
			// The preselected month counts toward the export only when it still has open bookings; there is none
			// when the active sheet has no bookings.
			if (Input.SelectedMonth?.Offen > 0)
			{
				Item.SelectedMonthsForExport.Add(Input.SelectedMonth.Monat);
			}
			// IsGobd must be known before BuildWizardPages, because the redo page's info text is
			// chosen from it.
			IsGobd = Context.MdtStammdaten.SupportGoBd;
			PrepareWizard(workspace);
			BuildWizardPages();
			WizardWorkItem.RunWizard();
		}

		internal void UpdateAction()
		{
			// Both checks run on their own lines, so neither is skipped when the other reports a
			// change.
			bool monthChanged = UpdateMonthPage();
			bool settingsChanged = UpdateEinstellungen();
			bool flag = monthChanged | settingsChanged;
			if (flag)
			{
				// The tree is refreshed from the target node only when at least one node changed
				// state.
				wizardWorkItem.UpdateTree(exportTargetWorkItem.Node);
			}
		}

		protected virtual void BuildPageFinished()
		{
			// Uses the same StartView smart part as the start page, under a new GUID id each time.
			ISmartPart view = SmartPartManager.AddNewSmartPart(Guid.NewGuid().ToString(), "StartView", this);
			WizardNode node = WizardWorkItem.AddNode("Finished", "Finished", view, "Finished", WizardNodeState.Ok);
		}

		protected virtual void BuildPageStartPage()
		{
			ISmartPart view = SmartPartManager.AddNewSmartPart(Guid.NewGuid().ToString(), "StartView", this);
			WizardNode node = WizardWorkItem.AddNode("Start", "Startseite", view, "Startseite", WizardNodeState.Ok);
		}

		protected virtual void InitializeLayout()
		{
			// This first access goes through the property, so the lazy getter creates the wizard.
			// The following lines can then use the field directly.
			WizardWorkItem.SettingsKey = "WizardSettings";
			wizardWorkItem.InitialStartPosition = StartPosition.WindowsDefaultBounds;
			wizardWorkItem.Mode = WizardMode.Classic;
			wizardWorkItem.FinishButtonAlwaysEnabled = false;
			wizardWorkItem.PictureBoxWidth = 175;
			wizardWorkItem.InfoTextHeight = 40;
			wizardWorkItem.Title = "Exportieren";
			wizardWorkItem.Height = 600;
			wizardWorkItem.Width = 900;
			wizardWorkItem.ShowInTaskbar = false;
			wizardWorkItem.Workspace = null;
			wizardWorkItem.FinishButtonText = "Fertig stellen";
			wizardWorkItem.ShowStartPage = false;
			wizardWorkItem.ShowEndPage = false;
			// These handlers are only attached here, and PrepareWizard calls this only for a null
			// workspace.
			wizardWorkItem.WizardFinished += WizardFinished;
			wizardWorkItem.StepSelected += WizardWorkItemStepSelected;
		}

		private void AddContext(PageBaseWorkItem pageBaseWorkItem)
		{
			// Pages receive the same Item this class later reads in FillExportOutput.
			pageBaseWorkItem.Item = Item;
			pageBaseWorkItem.Input = Input;
			// A null Input.Context is not copied, so the page keeps whatever Context it already
			// had.
			if (Input.Context != null)
			{
				pageBaseWorkItem.Context = Input.Context;
			}
		}

		private void BuildPagePage1ToX()
		{
			// The pages are built after Month and Year are copied from Input, so they can read
			// them from Item.
			Item.Month = Input.Month;
			Item.Year = Input.Year;
			// Each page is created, given its context and run before its Page is passed to
			// AddNode. Target, months, settings and summary start as Ok. Redo, ASCII, Excel and
			// e-mail start Hidden until UpdateAction changes them.
			exportTargetWorkItem = WorkItems.AddNew<WizardExportTargetWorkItem>();
			AddContext(exportTargetWorkItem);
			exportTargetWorkItem.Run();
			WizardNode targetNode = WizardWorkItem.AddNode("ExportTarget", "Exportweg", exportTargetWorkItem.Page, "Wählen Sie den gewünschten Exportweg oder die gewünschte Aktion aus.", WizardNodeState.Ok);
			exportTargetWorkItem.Node = targetNode;
			exportMonths = WorkItems.AddNew<WizardExportMonthsWorkItem>();
			AddContext(exportMonths);
			exportMonths.Run();
			exportMonths.Node = WizardWorkItem.AddNode("ExportMonth", "Monat / Status", exportMonths.Page, "Wählen Sie den oder die zu exportierenden Monate aus.", WizardNodeState.Ok);
			exportRedo = WorkItems.AddNew<WizardExportRedoWorkItem>();
			AddContext(exportRedo);
			exportRedo.Run();
			string redoInfoText = IsGobd ? "Wählen Sie die Exporte aus, welche Sie wiederholen möchten." : "Setzen Sie bei Bedarf das Exportiert-Kennzeichnen des letzen Exports oder aller Exporte des Monats zurück.";
			exportRedo.Node = WizardWorkItem.AddNode("ExportAlreadyExported", "Auswahl Export", exportRedo.Page, redoInfoText, WizardNodeState.Hidden);
			exportSettings = WorkItems.AddNew<WizardExportSettingsWorkItem>();
			AddContext(exportSettings);
			exportSettings.Run();
			exportSettings.Node = WizardWorkItem.AddNode("ExportSettings", "Einstellungen", exportSettings.Page, "Hinterlegen Sie die Einstellungen für den E-Mail Versand und tragen sie den Pfad und den Dateiname der Exportdatei ein.", WizardNodeState.Ok);
			exportAsciiSettings = WorkItems.AddNew<WizardExportSettingsAsciiItem>();
			AddContext(exportAsciiSettings);
			exportAsciiSettings.Run();
			exportAsciiSettings.Node = WizardWorkItem.AddNode("ExportSettingsAscii", "Einstellungen", exportAsciiSettings.Page, "Tragen sie den Pfad und den Dateiname der Exportdatei ein.", WizardNodeState.Hidden);
			exportExcelSettings = WorkItems.AddNew<WizardExportSettingsExcelWorkItem>();
			AddContext(exportExcelSettings);
			exportExcelSettings.Run();
			exportExcelSettings.Node = WizardWorkItem.AddNode("ExportSettingsExcel", "Einstellungen", exportExcelSettings.Page, "Tragen sie den Pfad und den Dateiname der Exportdatei ein.", WizardNodeState.Hidden);
			emailWorkItem = WorkItems.AddNew<WizardExportEmailWorkItem>();
			AddContext(emailWorkItem);
			emailWorkItem.Run();
			emailWorkItem.Node = WizardWorkItem.AddNode("ExportEmail", "Einstellungen", emailWorkItem.Page, "Nehmen Sie die notwendigen Einstellungen für den E-Mail Versand vor.", WizardNodeState.Hidden);
			summaryWorkItem = WorkItems.AddNew<WizardSummaryWorkItem>();
			AddContext(summaryWorkItem);
			summaryWorkItem.Run();
			summaryWorkItem.Node = WizardWorkItem.AddNode("Summary", "Zusammenfassung", summaryWorkItem.Page, "Zusammenfassung", WizardNodeState.Ok);
		}

		private void BuildWizardPages()
		{
			WizardWorkItem.ClearNodes();
			BuildPageStartPage();
			BuildPagePage1ToX();
			BuildPageFinished();
		}

		private BaseExportOutput CreateOutput()
		{
			// Any action other than Export or RedoExport produces an e-mail output.
			if (Item.Action == ExportAction.Export || Item.Action == ExportAction.RedoExport)
			{
				return FillExportOutput();
			}
			return FillEmailOutput();
		}

		private EmailOutput FillEmailOutput()
		{
			EmailOutput result = new EmailOutput();
			// The action is always set to SendExistingEmail, whatever Item.Action holds.
			result.Action = ExportAction.SendExistingEmail;
			result.Attachements = Item.EMailAttachment;
			result.SelectedEmail = Item.EMail;
			return result;
		}

		private ExportOutput FillExportOutput()
		{
			// Jahr and Monat come from Input rather than from Item.
			ExportOutput exportOutput = new ExportOutput
			{
				Festschreibekennung = Item.Festschreibekennung,
				UseExportPfad = Item.UseExportPfad,
				ExportPfad = Item.ExportPfad,
				AutoBerichtPfad = Item.AutoBerichtPfad,
				CreateEmail = Item.CreateEmail,
				Jahr = Input.Year,
				Monat = Input.Month,
				Action = Item.Action
			};
			ExportOutput result = exportOutput;
			// ASCII and Excel targets have no redo page, so a leftover Redo action becomes a plain
			// Export, in Item.Action and in the output object above.
			if (Item.Target == ExportTarget.Ascii || Item.Target == ExportTarget.ExportExcel)
			{
				if (Item.Action == ExportAction.RedoExport)
				{
					// This change is also written to Item, so later reads such as IsExport see
					// Export.
					Item.Action = ExportAction.Export;
					result.Action = ExportAction.Export;
				}
			}
			if (Item.Action == ExportAction.Export)
			{
				result.Target = Item.Target;
				result.JoinExport = false;
				if (Item.Target == ExportTarget.Ascii || Item.Target == ExportTarget.ExportExcel)
				{
					// File and spreadsheet exports always write exactly one target, the active
					// month sheet, whatever months are selected (Tablename is the Excel target's sheet).
					result.Targets.Add(new ExportOutputTarget
					{
						SheetName = Input.SheetName
					});
				}
				else
				{
					// One target is added per selected month name, and an empty selection yields
					// no targets.
					foreach (string item in Item.SelectedMonthsForExport)
					{
						result.Targets.Add(new ExportOutputTarget
						{
							SheetName = item
						});
					}
				}
				if (Item.Target == ExportTarget.Ascii)
				{
					result.ExportFile = Item.ExportFile;
				}
				if (Item.Target == ExportTarget.ExportExcel)
				{
					result.NewWorkbook = Item.NewWorkbook;
					result.SelectedWorkbook = Item.SelectedWorkbook;
					result.Sheetname = Item.Tablename;
					result.Overwrite = Item.OverwriteExisting;
				}
			}
			else if (Item.Action == ExportAction.RedoExport)
			{
				result.Target = Item.Target;
				// JoinExports and GobdReport are only copied for GoBD clients. Without GoBD the
				// !IsGobd test below always takes the joined branch.
				if (IsGobd)
				{
					result.JoinExport = Item.JoinExports;
					result.GobdReport = Item.GobdReport;
				}
				// Example: with three ExportDates under GoBD and JoinExports false, the output
				// gets three targets with one date each. With JoinExports true, or without GoBD,
				// it gets one target holding all three dates.
				if (result.JoinExport || !IsGobd)
				{
					ExportOutputTarget joinedTarget = new ExportOutputTarget
					{
						SheetName = Input.SheetName
					};
					joinedTarget.ExportDates.AddRange(Item.ExportDates);
					result.Targets.Add(joinedTarget);
				}
				else
				{
					foreach (RedoExport exportDate in Item.ExportDates)
					{
						result.Targets.Add(new ExportOutputTarget
						{
							SheetName = Input.SheetName,
							ExportDates = {
								exportDate
							}
						});
					}
				}
				// IsRedo is only set on the redo path.
				result.IsRedo = true;
			}
			return result;
		}

		private void PrepareWizard(IWorkspace workspace)
		{
			// With a non-null workspace the layout and both event handlers are not set up here.
			if (workspace == null)
			{
				InitializeLayout();
			}
		}

		/// <summary>
		/// Returns true if any settings node changed state. The general settings page shows only
		/// for IsExport with a target other than ASCII or Excel. The ASCII and Excel pages show
		/// only for IsExport with their own target. The e-mail page shows only for
		/// SendExistingEmail.
		/// </summary>
		private bool UpdateEinstellungen()
		{
			bool flag = false;
			WizardNodeState wizardNodeState = exportSettings.Node.State;
			// Example: RedoExport with GoBD and target Ascii is IsExport, but the target makes
			// this page Hidden while the ASCII page below becomes Ok.
			WizardNodeState wizardNodeState2 = ((!IsExport || Item.Target == ExportTarget.Ascii || Item.Target == ExportTarget.ExportExcel) ? WizardNodeState.Hidden : WizardNodeState.Ok);
			if (wizardNodeState != wizardNodeState2)
			{
				flag = true;
				exportSettings.Node.State = wizardNodeState2;
			}
			WizardNodeState wizardNodeState3 = exportAsciiSettings.Node.State;
			wizardNodeState2 = ((!IsExport || Item.Target != ExportTarget.Ascii) ? WizardNodeState.Hidden : WizardNodeState.Ok);
			if (wizardNodeState3 != wizardNodeState2)
			{
				flag = true;
				exportAsciiSettings.Node.State = wizardNodeState2;
			}
			WizardNodeState wizardNodeState4 = exportExcelSettings.Node.State;
			wizardNodeState2 = ((!IsExport || Item.Target != ExportTarget.ExportExcel) ? WizardNodeState.Hidden : WizardNodeState.Ok);
			if (wizardNodeState4 != wizardNodeState2)
			{
				flag = true;
				exportExcelSettings.Node.State = wizardNodeState2;
			}
			WizardNodeState wizardNodeState5 = emailWorkItem.Node.State;
			wizardNodeState2 = ((Item.Action != ExportAction.SendExistingEmail) ? WizardNodeState.Hidden : WizardNodeState.Ok);
			if (wizardNodeState5 != wizardNodeState2)
			{
				flag = true;
				emailWorkItem.Node.State = wizardNodeState2;
			}
			return flag;
		}

		/// <summary>
		/// Returns true if the months or redo node changed state. Since Action == Export already
		/// implies IsExport, the months page shows only for Export with a target other than ASCII
		/// or Excel. The redo page shows only for RedoExport under the same target exclusion.
		/// </summary>
		private bool UpdateMonthPage()
		{
			bool flag = false;
			WizardNodeState wizardNodeState = exportMonths.Node.State;
			WizardNodeState wizardNodeState2 = ((Item.Action != ExportAction.Export || (IsExport && Item.Target == ExportTarget.Ascii) || (IsExport && Item.Target == ExportTarget.ExportExcel)) ? WizardNodeState.Hidden : WizardNodeState.Ok);
			if (wizardNodeState != wizardNodeState2)
			{
				flag = true;
				exportMonths.Node.State = wizardNodeState2;
			}
			if (exportRedo != null)
			{
				WizardNodeState wizardNodeState3 = exportRedo.Node.State;
				wizardNodeState2 = ((Item.Action != ExportAction.RedoExport || Item.Target == ExportTarget.Ascii || Item.Target == ExportTarget.ExportExcel) ? WizardNodeState.Hidden : WizardNodeState.Ok);
				if (wizardNodeState3 != wizardNodeState2)
				{
					flag = true;
					exportRedo.Node.State = wizardNodeState2;
				}
			}
			return flag;
		}

		private void WizardFinished(object sender, EventArgs e)
		{
			Result = CreateOutput();
		}

		private void WizardWorkItemStepSelected(object sender, WizardCancelSelectionEventArgs e)
		{
			// The page being left is only checked when the user is not heading to the target page,
			// so going back to choose a different target is never blocked.
			if (e.NodeToSelect != exportTargetWorkItem.Node)
			{
				if (e.CurrentNode == exportSettings.Node)
				{
					if (!exportSettings.Validate())
					{
						e.Cancel = true;
						return;
					}
				}
				else if (e.CurrentNode == exportAsciiSettings.Node)
				{
					// This branch shows no message and does not return, so the destination checks
					// below still run. They can only set Cancel, never clear it.
					e.Cancel = !exportAsciiSettings.Validate();
				}
				else if (e.CurrentNode == exportExcelSettings.Node)
				{
					// WriteBack runs before Validate, and it runs even when validation then fails.
					exportExcelSettings.WriteBack();
					if (!exportExcelSettings.Validate())
					{
						MessageManager.Show<MessageResult>("KB10049");
						e.Cancel = true;
						return;
					}
				}
				else if (exportRedo != null && e.CurrentNode == exportRedo.Node)
				{
					if (!exportRedo.Validate())
					{
						MessageManager.Show<MessageResult>("KB10050");
						e.Cancel = true;
						return;
					}
				}
				else if (exportMonths != null && e.CurrentNode == exportMonths.Node)
				{
					if (!exportMonths.Validate())
					{
						MessageManager.Show<MessageResult>("KB10081");
						e.Cancel = true;
						return;
					}
				}
				else if (e.CurrentNode == emailWorkItem.Node && !emailWorkItem.Validate())
				{
					MessageManager.Show<MessageResult>("KB10051");
					e.Cancel = true;
					return;
				}
			}
			// The second stage looks at the page being entered, preparing it or refusing entry.
			WizardNode nodeToSelect = e.NodeToSelect;
			if (nodeToSelect == summaryWorkItem.Node)
			{
				summaryWorkItem.ShowSummary();
			}
			else if (nodeToSelect == exportSettings.Node)
			{
				exportSettings.UpdateSettings();
			}
			else if (nodeToSelect == exportMonths.Node)
			{
				// Entry to the months page is refused when no month in Input.Monate has open
				// bookings. The message key depends on GoBD support.
				if (Input.Monate.FindAll((ExportMonth item) => item.Offen > 0).Count == 0)
				{
					MessageManager.Show<MessageResult>(Context.MdtStammdaten.SupportGoBd ? "KB10037" : "KB10038");
					e.Cancel = true;
				}
			}
			else if ((Input.SelectedMonth?.Exportiert ?? 0) == 0 && exportRedo != null && nodeToSelect == exportRedo.Node)
			{
				// Reached when the preselected month is missing or its Exportiert count is 0,
				// because ?? 0 treats a null month as nothing exported. Entry to the redo page is
				// then refused.
				MessageManager.Show<MessageResult>("KB10040");
				e.Cancel = true;
			}
		}
	}
}
