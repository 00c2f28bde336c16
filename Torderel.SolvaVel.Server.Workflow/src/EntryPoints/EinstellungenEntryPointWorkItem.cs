/*
 * Opens a settings dialog for a worksheet's workbook and saves what the user chooses. OnRunStarted
 * sets the running context from the worksheet's parent. ShowDialog then prepares the plug-in and
 * action infrastructure, builds the dialog's navigation tree, and fills the dialog's State bag
 * through InitSettings. When the dialog raises SaveSettings, the handler reads the values back
 * from that State and writes environment and e-mail settings. It then writes workbook and sort
 * settings through step work items. The sortSetting, eMailList and settingsService fields carry
 * values from the init stage to the save handler.
 */
#region Using Directives

using System;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.SolvaVel.Server.Workflow.Steps;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Controls.SettingsDialog;
using Torderel.SolvaVel.Server.Workflow;
using Torderel.Framework.PresentationModel;

#endregion

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
	/// <summary>
	/// Registered as the implementation of IEinstellungenWorkItem; the host resolves it through
	/// that interface.
	/// </summary>
	[WorkItem(typeof (IEinstellungenWorkItem))]
	[UsedImplicitly]
	public sealed class EinstellungenEntryPointWorkItem : ContextBasedEntrypointBase, IEinstellungenWorkItem
	{
		#region Readonly

        /// <summary>
        /// Injected manager used in ShowDialog to resolve the settings dialog work item with this
        /// instance as its parent.
        /// </summary>
        private readonly IWorkItemManager workItemManager;

		#endregion

		#region Fields

		/// <summary>
		/// Read in InitSettings and stored under State["EMailList"] as the same object; the save
		/// handler writes this field back through settingsService.
		/// </summary>
		private EMailList eMailList;
		private ISettingsDialogItem optionsHierachy;
		/// <summary>
		/// Set in ShowDialog; the save handler casts it to UIWorkItem to read the values the dialog
		/// left in its State.
		/// </summary>
		private ISettingsDialogWorkItem settingsDialogWorkItem;
		/// <summary>
		/// Assigned in InitSettings, which runs before the save handler is subscribed, so the
		/// handler can use it.
		/// </summary>
		private ISettingsService settingsService;
		/// <summary>
		/// Comes from the sheet's stored sort column in InitSettings and is replaced by
		/// State["SortSetting"] on save; WriteWorkbookSettings and WriteSortSettings both use it
		/// and may receive null.
		/// </summary>
		private SortSetting sortSetting;
		#endregion

		#region Construction

        public EinstellungenEntryPointWorkItem([ServiceDependency] IWorkItemManager workItemManager)
		{
            this.workItemManager = workItemManager;
		}
		#endregion

		#region Private Members

        /// <summary>
        /// Must be set before Run: its Parent is treated as the workbook and its Name is used to
        /// find the sheet wrapper.
        /// </summary>
        public dynamic Worksheet { get; set; }

		/// <summary>
		/// Exceptions are traced and shown to the user instead of being propagated; the finally
		/// block releases the parent object even when the dialog fails.
		/// </summary>
		protected override void OnRunStarted()
		{
			dynamic workItem = Worksheet.Parent;
			try
			{
				SetRunningContext(workItem, true);
				ShowDialog();
			}
			catch (Exception ex)
			{
				Tracer.Error("SolvaVel", ex);
				ExceptionInfo.ShowException(this, ex);
			}
			finally
			{
                ExcelAccessService.Release(workItem);
			}
		}

		/// <summary>
		/// Runs the read step as a disposable child; InitSettings reads the context's SortSettings
		/// right after this call.
		/// </summary>
		private void ReadSortSettings(NeuanlageContext context)
		{
			using (Tracer.TraceMethod("SolvaVel", this, context))
			{
                using (var readSortSettingsWorkItem = WorkItems.AddNew<Steps.ReadSortSettingsWorkItem>())
				{
					readSortSettingsWorkItem.Context = context;
					readSortSettingsWorkItem.Run();
				}
			}
		}


		/// <summary>
		/// Order matters: the three BU flags are cleared only when the Gegenkonto column option is
		/// off, and only then can the Needs flags force options on. For example, with
		/// OptSpalteGegenkonto false and NeedsSpalteGegenKto true, the BU flags end up false while
		/// the option ends up true.
		/// </summary>
		private void CheckGegenkonto()
		{
			if (Context.WorkbookSettings.OptSpalteGegenkonto == false)
			{
				Context.WorkbookSettings.BUmitGegenkonto = false;
				Context.WorkbookSettings.BUErzwingtGegenkonto = false;
				Context.WorkbookSettings.BUSpaltenSprung = false;
			}

			if (Context.WorkbookSettings.NeedsSpalteGegenKto)
			{
				Context.WorkbookSettings.OptSpalteGegenkonto = true;
			}
			if (Context.WorkbookSettings.NeedsSpalteKost1)
			{
				Context.WorkbookSettings.OptSpalteKost1 = true;
			}
			if (Context.WorkbookSettings.NeedsSpalteKost2)
			{
				Context.WorkbookSettings.OptSpalteKost2 = true;
			}
		}

		private void InitSettings(UIWorkItem uiWorkItem)
		{

			// The as-cast passes null for a context of another type, but the hard cast on the next
			// line would throw in that case.
			ReadSortSettings(Context as NeuanlageContext);
			uiWorkItem.State["SortSettings"] = ((NeuanlageContext) Context).SortSettings;

            using (ISheetWrapper currentWorksheet = Context.ExcelLegacyWrapper.FindSheet(Worksheet.Name, Context.Workbook))
			{
				// The sort column key comes from the header cell at ROW_HD_SORT/COL_HD_SORTNUM,
				// and falls back to SKey1 only when the cell is null. A cell holding 3 gives key
				// 3. Non-numeric content makes Convert.ToInt32 throw.
				int sortColKey = Convert.ToInt32(currentWorksheet.GetValue(Context.Constants.ROW_HD_SORT, Context.Constants.COL_HD_SORTNUM) ?? Context.WorkbookSettings.SKey1);
				// sortSetting is null when SortSettings is null or no entry's Spalte matches the
				// key.
				sortSetting = (SortSetting)((NeuanlageContext)Context).SortSettings?.List.Find(item => item.Spalte == sortColKey);
				uiWorkItem.State["SortSetting"] = sortSetting;
			}

			uiWorkItem.State["EinstellungenSettings"] = Context.WorkbookSettings;
            // These environment settings are stored as integers, and only exactly 1 counts as
            // true; the save handler writes back 1 or 0.
            uiWorkItem.State["CarryPresetFields"] = EnvironmentService.GetSetting("CarryPresetFields") == 1;
            uiWorkItem.State["CarryAutoIncrement"] = EnvironmentService.GetSetting("CarryAutoIncrement") == 1;
			uiWorkItem.State["LoadOnStartup"] = EnvironmentService.GetSetting("AutoLoadConsole") == 1;

			//Services initialisieren
			settingsService = Services.Get<ISettingsService>(true);

			eMailList = settingsService.ReadEmailSettings();
			uiWorkItem.State["EMailList"] = eMailList;
			uiWorkItem.State["SelectedEMail"] = eMailList.AktivEMail;
			
			// Starts false; the save handler rebuilds the status columns only if the dialog has
			// set this to true.
			uiWorkItem.State["DirtyColumns"] = false;
		}

		private void PopulateSettingsHierarchy()
		{
			// ShowDialog later overwrites MainViewName with "Einstellungen" after this method
			// returns.
			optionsHierachy = settingsDialogWorkItem.CreateRootItem("Einstellungen Servicetool", "Einstellungen");
			settingsDialogWorkItem.MainViewName = "ExtraSettingsDialog";

			// Each page passes its view type name as both key and view, with the caption in
			// between; the tree shows pages in the order they are added.
			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEingabeView", "Eingabe", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEingabeView");
			optionsHierachy.Description = "Eingabe";

			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenPruefungView", "Prüfung", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenPruefungView");
			optionsHierachy.Description = "Prüfung";

			var sortierungItem = optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSortierungView", "Sortierung", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSortierungView");
			Services.Get<IHelpManager>().GetHelpObjectId(sortierungItem.SmartPart);
			optionsHierachy.Description = "Sortierung";


			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenTextvorlagenView", "Textvorlagen", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenTextvorlagenView");
			optionsHierachy.Description = "Textvorlagen";


			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAnzeigeView", "Anzeige", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAnzeigeView");
			optionsHierachy.Description = "Anzeige";
			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSpaltenView", "Spalten", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenSpaltenView");
			optionsHierachy.Description = "Spalten";
			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenExportView", "Export", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenExportView");
			optionsHierachy.Description = "Export";
			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEMailView", "E-Mail", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenEMailView");
			optionsHierachy.Description = "E-Mail";
			optionsHierachy.AddItem("Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAllgemeinView", "Allgemein", "Torderel.SolvaVel.Presentation.Einstellungen.EinstellungenAllgemeinView");
			optionsHierachy.Description = "Allgemein";
		}

		/// <summary>
		/// The handler needs the dialog to be a UIWorkItem, because every value is read from its
		/// State. Screen updating and events are turned off during the writes. In the finally
		/// block, each is turned back on only if its call returned true, and the sheet that was
		/// active at the start is reactivated.
		/// </summary>
		private void SettingsDialogWorkItemSaveSettings(object sender, SettingsDialogEventArgs e)
		{
            var workItem = settingsDialogWorkItem as UIWorkItem;

			if (workItem == null)
			{
				throw new SolvaVelException("Konnte Settingsdialog nicht auf WorkItem casten");
			}

			bool evScreenUpdating = Context.ExcelLegacyWrapper.SetScreenUpdating(false);
			bool evEnableEvents = Context.ExcelLegacyWrapper.SetEnableEvents(false);

			dynamic activeSheet = Context.ExcelLegacyWrapper.GetActiveSheet(Context.Workbook);
			try
			{
				// Takes the dialog's selection before the writes that depend on it.
				sortSetting = (SortSetting)workItem.State["SortSetting"];

				settingsService.WriteEmailSettings(eMailList);

				EnvironmentService.SetSetting("AutoLoadConsole", (bool)workItem.State["LoadOnStartup"] ? 1 : 0);
				EnvironmentService.SetSetting("CarryPresetFields", (bool)workItem.State["CarryPresetFields"] ? 1 : 0);
				EnvironmentService.SetSetting("CarryAutoIncrement", (bool)workItem.State["CarryAutoIncrement"] ? 1 : 0);

				// CheckGegenkonto runs first so that WriteWorkbookSettings writes the adjusted
				// flags; the sort settings are written last, after SKey1 may have changed.
				CheckGegenkonto();
				WriteWorkbookSettings();
				WriteSortSettings();

				if ((bool)workItem.State["DirtyColumns"])
				{
					UpdateStatusColumns();
				}

				// Reached only if every write succeeds; an exception leaves Result unchanged and
				// propagates to the dialog.
				Result = true;
			}
			finally
			{
				using (ISheetWrapper currentWorksheet = Context.ExcelLegacyWrapper.FindSheet(activeSheet, Context.Workbook))
				{
					currentWorksheet.Activate();
				}
				if (evEnableEvents)
					Context.ExcelLegacyWrapper.SetEnableEvents(true);
				if (evScreenUpdating)
					Context.ExcelLegacyWrapper.SetScreenUpdating(true);
			}
		}

		/// <summary>
		/// The MicroParts plug-in is loaded and activated before the settings dialog work item is
		/// resolved. The action source host and the "View" context level are created only if they
		/// are missing, so repeated runs reuse them.
		/// </summary>
		private void ShowDialog()
		{
			IPlugInManager plugInManager = Services.Get<IPlugInManager>(true);
			plugInManager.LoadPlugIn("Torderel.Framework.MicroParts");
			plugInManager.ActivatePlugIns();

            IActionManager actionManager = Services.Get<IActionManager>(true);

			// Kontexte und ActionSorturceHost anlegen
			var actionSourceHost = actionManager.GetActionSourceHost("defaultActionSourceHostKey", this);
			if (actionSourceHost == null)
			{
				actionSourceHost = actionManager.AddNewActionSourceHost("defaultActionSourceHostKey", this);
			}

			if (actionManager.GetActionContextLevel("View") == null)
			{
				actionManager.AddNewActionContextLevel("View");
			}

			actionSourceHost.IsActive = true;

			settingsDialogWorkItem = workItemManager.GetWorkItem(this, typeof (ISettingsDialogWorkItem)) as ISettingsDialogWorkItem;

			// Hierarchie aufstetzen
			PopulateSettingsHierarchy();

			// Stilvorgaben für den Dialog
            OptionsDialogStyleProperties optionsDialogStyleProperties = new OptionsDialogStyleProperties
			{
				DialogSize = { Width = 750, Height = 650, MinWidth = 670, MinHeight = 610 },
				MaximumTreeWidth = 200,
				OptionsStyleType = OptionsDialogStyleType.NavigationTree,
				ShowResetButton = false
			};

			if (settingsDialogWorkItem != null)
			{
				// Init Settings
				InitSettings(settingsDialogWorkItem as UIWorkItem);

				//Initalisiertung des SettingsDialogs
				settingsDialogWorkItem.MainViewName = "Einstellungen";
				// The dialog opens at 750x650 with a navigation tree at most 200 wide, cannot
				// shrink below 670x610, and has no reset button.
				settingsDialogWorkItem.StyleProperties = optionsDialogStyleProperties;
				// Subscribed only for the modal ShowDialog call and removed once it returns
				// normally, so a reused dialog work item does not call back into this instance
				// later.
				settingsDialogWorkItem.SaveSettings += SettingsDialogWorkItemSaveSettings;
				settingsDialogWorkItem.SettingsKey = "ListStyleSettings";

				//Dialog anzeigen
				settingsDialogWorkItem.ShowDialog();

				//Ende
				settingsDialogWorkItem.SaveSettings -= SettingsDialogWorkItemSaveSettings;
			}
		}

		/// <summary>
		/// This step is added under RootWorkItem, unlike the other steps, which are added to this
		/// item's own WorkItems; it is disposed after Run.
		/// </summary>
		private void UpdateStatusColumns()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
                using (var updateSettingsProgressWorkItem = RootWorkItem.WorkItems.AddNew<UpdateSettingsProgressWorkItem>())
				{
					updateSettingsProgressWorkItem.Context = Context;
					updateSettingsProgressWorkItem.Run();
				}
			}
		}

		private void WriteSortSettings()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (WriteSortSettingsWorkItem writeSortSettingsWorkItem = WorkItems.AddNew<Steps.WriteSortSettingsWorkItem>())
				{
					writeSortSettingsWorkItem.Context = (NeuanlageContext) Context;
					// Gives the write step a freshly found wrapper for this worksheet;
					// SelectedSortSetting may be null.
					writeSortSettingsWorkItem.Worksheet = Context.ExcelLegacyWrapper.FindSheet(Worksheet.Name, Context.Workbook);

					writeSortSettingsWorkItem.SelectedSortSetting = sortSetting;
					writeSortSettingsWorkItem.Run();
				}
			}
		}

		private void WriteWorkbookSettings()
		{
			using (Tracer.TraceMethod("SolvaVel", this))
			{
				using (WriteSettingsWorkItem writeSettingsWorkItem = WorkItems.AddNew<Steps.WriteSettingsWorkItem>())
				{
					writeSettingsWorkItem.Context = Context;

					// For example, StandardTextLen 210 gives AllowLongText true, and 60 gives
					// false.
					Context.WorkbookSettings.AllowLongText = (Context.WorkbookSettings.StandardTextLen.Equals(210d)); // AllowLongText wird nicht direkt darüber gesteuert, daher muss es vorher gesetzt werden
					// With SortAllPages set, the chosen sort column also becomes the workbook-wide
					// default key SKey1, when a sort setting was selected.
					if (Context.WorkbookSettings.SortAllPages == true && sortSetting != null)
					{
						// For example, choosing column 4 makes SKey1 4, which InitSettings falls
						// back to on a later run when the header cell is empty.
						Context.WorkbookSettings.SKey1 = sortSetting.Spalte;
					}
					// Runs only after the flag adjustments above, so the write includes them.
					writeSettingsWorkItem.Run();
				}
			}
		}

		#endregion
	}
}
