using System;
using System.Collections.Generic;
using System.IO;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.Pdf;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Server.Workflow.Steps.ImportData;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
	[WorkItem(typeof(IImportDaten))]
	[UsedImplicitly]
	public sealed class ImportDatenEntryPointWorkItem : ContextBasedEntrypointBase, IImportDaten
	{
		private bool closed;

		public dynamic Workbook { get; set; }
		public dynamic Worksheet { get; set; }

		protected override void OnRunStarted()
		{
			// Workbook soll der Parent des Objektes sein, falls man direkt über das Sheet ruft.
			if (Workbook == null)
			{
				// Lets the tool be invoked with only a sheet; the workbook is taken from the
				// sheet's Parent.
				Workbook = Worksheet.Parent;
			}

			// Kontext für dieses Tool ist immer der selbe
			SetRunningContext(Workbook);

			ShowDialog();
		}

		/// <summary>
		/// Dialog wurde geschlossen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DialogClosed(object sender, DataEventArgs<bool> e)
		{
			// Only a confirmed dialog imports; closed is set afterwards either way, also when
			// Import throws, so the wait loop in Show ends.
			try
			{
				if (e.Data)
				{
					Import();
				}
			}
			finally
			{
				closed = true;
			}
		}

		/// <summary>
		/// Import wird abgearbeitet
		/// </summary>
		private void Import()
		{
			// Sonstigen Einstellungen holen
			var selectedSource = (ImportSourceKostenstellenTextvorlagenTyp)State["SelectedSource"];
			// OnlySheet is passed on as ValidDateOnly to every import work item.
			var onlySheet = (bool)State["OnlySheet"];
			var overwrite = (bool)State["Overwrite"];

			if (selectedSource == ImportSourceKostenstellenTextvorlagenTyp.ImportFile)
			{
				// ASCII Import
				using (var workItem = WorkItems.AddNew<ImportDataAsciiWorkItem>())
				{
					workItem.Filename = State["Filename"].ToString();
					workItem.Context = Context;
					workItem.Overwrite = overwrite;
					workItem.ValidDateOnly = onlySheet;
					workItem.Sheet = Worksheet.Name;
					workItem.Run();
					Result = workItem.Success;
				}
			}
			else
			{
				// Quelle des Imports holen
				var sourceWorkbook = State["SelectedWorkbook"] as WorkbooksExcelInstance;
				if (sourceWorkbook == null)
				{
					throw new SolvaVelException("Es wurde kein Workbook selektiert.");
				}

				var excelApplication = Context.Workbook.Application;

				// externe Excel Instanz holen
				dynamic externalExcelApp = ExcelAccessService.GetWorkbook(sourceWorkbook, excelApplication);

				// Excel Application freigeben
				Context.ExcelLegacyWrapper.Release(excelApplication);
				// Checked only after the application has been released, so the release happens
				// whether or not the source workbook was found.
				if (externalExcelApp == null)
				{
					throw new SolvaVelException("Konnte das QuellWorkbook nicht ermitteln");
				}

				// SolvaVel KE prüfen
				bool solvavelImport;
				RunningContext sourceContext;

				using (var checkSolvaVelWorkItem = WorkItems.AddNew<CheckSolvaVelWorkItem>())
				{
					checkSolvaVelWorkItem.Workbook = externalExcelApp;
					checkSolvaVelWorkItem.Run();
					solvavelImport = checkSolvaVelWorkItem.Success;
					sourceContext = checkSolvaVelWorkItem.SourceContext;
				}

				// Start Position holen
				var column = (int)State["Column"];
				var row = (int)State["Row"];

				// Aktives Worksheet holen
				var sheetInstance = State["SelectedSheet"] as WorkbookSheet;
				if (sheetInstance == null)
				{
					throw new SolvaVelException("Kein Worksheet hinterlegt");
				}

				// Both branches set the same properties; they differ only in the work item type
				// chosen by whether CheckSolvaVelWorkItem recognised the source as a cash book.
				if (solvavelImport)
				{
					// SolvaVel Import
					using (var workItem = WorkItems.AddNew<ImportDataExcelKasseWorkItem>())
					{
						sourceContext.ExcelLegacyWrapper = ExcelAccessService.CreateExcelLegacyWrapper(this);

						workItem.Context = Context;
						workItem.Spalte = column;
						workItem.Overwrite = overwrite;
						workItem.ValidDateOnly = onlySheet;
						workItem.Sheet = Worksheet.Name;
						workItem.Zeile = row;
						workItem.SourceWorksheet = sheetInstance.Name;
						workItem.SourceContext = sourceContext;
						workItem.Run();
					Result = workItem.Success;
					}
				}

				else
				{
					// Excel Import
					using (var workItem = WorkItems.AddNew<ImportDataExcelPlainWorkItem>())
					{
						// SolvaVel Aufrufkontext erstellen
						sourceContext.ExcelLegacyWrapper = ExcelAccessService.CreateExcelLegacyWrapper(this);

						workItem.Context = Context;
						workItem.Spalte = column;
						workItem.Overwrite = overwrite;
						workItem.ValidDateOnly = onlySheet;
						workItem.Sheet = Worksheet.Name;
						workItem.Zeile = row;
						workItem.SourceWorksheet = sheetInstance.Name;
						workItem.SourceContext = sourceContext;
						workItem.Run();
					Result = workItem.Success;
					}
				}
			}
		}

		/// <summary>
		/// Zeigt den Import Dialog
		/// </summary>
		private void Show()
		{
			var dialogHelper = Items.AddNew<DialogHelper>();
			// View starten. Hierbei wird keine Präsenter verwendet!
			var importDatenView = dialogHelper.AddNewSmartPart(Guid.NewGuid().ToString(), "ImportDatenView");

			// The Excel window handle makes the modeless dialog owned by Excel's main window.
			int hWnd = (int)Context.Workbook.Application.Hwnd;

			// Den Dialog modeless starten
			var modelessForm = dialogHelper.CreateModelessForm();
			modelessForm.DialogClosed += DialogClosed;

			modelessForm.Show(importDatenView, hWnd);

			// Blocks in a busy wait that pumps messages until DialogClosed sets closed, so Show
			// (and thus OnRunStarted) only returns after the dialog is finished; the import runs
			// inside this loop via DialogClosed.
			while (closed == false)
			{
				dialogHelper.DoEvents();
			}

			// Detached after the loop so a later dialog raises no second call on this instance.
			modelessForm.DialogClosed -= DialogClosed;
		}

		/// <summary>
		/// Behandelt den Wechsel der Selektion
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		[StateChanged("SelectedSheet", ThreadOption.UserInterface)]
		[UsedImplicitly]
		public void OnSelectedSheetChanged(object sender, StateChangedEventArgs args)
		{
			// A null old value means the list is being filled by ShowDialog, so the selection is
			// not forwarded to Excel then.
			if (args.OldValue == null)
			{
				// dann wurde die Liste initialisiert.
				return;
			}

			var workbook = State["SelectedWorkbook"] as WorkbooksExcelInstance;
			if (workbook == null)
			{
				return;
			}

			var sheet = args.NewValue as WorkbookSheet;

			ExcelAccessService.ActivateSheet(sheet, workbook, Context.Workbook.Application);
		}

		/// <summary>
		/// Behandelt den Wechsel des selektieren Excel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		[StateChanged("SelectedWorkbook", ThreadOption.UserInterface)]
		[UsedImplicitly]
		public void OnSelectedWorkbookChanged(object sender, StateChangedEventArgs args)
		{
			// Same rule as for the sheet: the initial selection made in ShowDialog does not
			// activate a workbook.
			if (args.OldValue == null)
			{
				// dann wurde die Liste initialisiert.
				return;
			}

			// ausgewähltes Workbook holen
			var workbook = args.NewValue as WorkbooksExcelInstance;
			if (workbook == null)
			{
				return;
			}

			// dieses Excel aktivieren
			ExcelAccessService.ActivateWorkbook(workbook, Context.Workbook.Application);
		}

		/// <summary>
		/// Zeigt den Dialog an
		/// </summary>
		private void ShowDialog()
		{
			// In welchem Verzeichnis werden die Dateien hinterlegt
			var importPath = Services.Get<IEnvironmentService>(true).GetImportPath(this);

			// The sheet name is split on dot and space; a name with neither character leaves the
			// second part empty.
			string[] tmp = ((string)Worksheet.Name).Split(new[] { '.', ' ' });

			// Dateiname für den ASCII Import
			State["Filename"] =
				Path.Combine(importPath,
						$"{Context.Constants.TOOLPREFIX}_{Context.MdtStammdaten.Mandant.GetValueOrDefault(0):D5}_{(tmp.Length > 1 ? tmp[1] : string.Empty)}_{tmp[0]}.txt")
					.Replace("__", "_");

			// Kontext für den Import
			State["Context"] = Context;

			// Sonstige Einstellungen
			State["OnlySheet"] = true;
			// The start cell defaults to column 1, row 1; these are read back as int in Import, so
			// the dialog must keep storing ints here.
			State["Column"] = 1;
			State["Row"] = 1;

			// aktuelle Excel Dateien holen
			var excelService = Services.Get<IExcelAccessService>(true);
			IList<WorkbooksExcelInstance> excels = excelService.ReadAllOpenWorkbooksInstance(Context.Workbook);
			State["OpenWorkbooks"] = excels;

			// erstes Workbook selektieren und dessen erstes Sheet
			if (excels.Count > 0)
			{
				var workbook = excels[0];
				State["SelectedWorkbook"] = workbook;
				// A workbook without sheets leaves SelectedSheet unset, and Import then throws
				// when a spreadsheet source is chosen.
				if (workbook.Sheets.Count > 0)
				{
					State["SelectedSheet"] = workbook.Sheets[0];
				}
			}

			// Dialog anzeigen
			Show();
		}
	}
}
