/*
 * Exports either text templates or cost centres from a worksheet. It first reads workbook settings
 * into the shared Context and builds master data and constants from them. ShowDialog must run
 * after that, because the default filename and the templates flag it stores in State depend on
 * those constants. After the dialog confirms, a file or Excel exporter is chosen by the export
 * target found in State, given the filename, Context and flag, and run. Its error text or record
 * count is then reported.
 */
using System;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Steps;
using Torderel.SolvaVel.Server.Workflow.Steps.ExportText;
using ExceptionInfo = Torderel.Framework.Diagnostics.ExceptionInfo;


namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
	//-----------------------------------------------------------------------------
	// Entry point work item for exporting text templates or cost centres.
	//-----------------------------------------------------------------------------

	[WorkItem(typeof(IExportTextWorkItem)), UsedImplicitly]
	public sealed class ExportTextEntryPointWorkItem : ContextBasedEntrypointBase, IExportTextWorkItem
	{
		private readonly IEnvironmentService environmentService;


		//---------------------------------------------------------------------------
		// Work item Constructor
		//---------------------------------------------------------------------------
		public ExportTextEntryPointWorkItem([ServiceDependency] IEnvironmentService environmentService)
		{
			this.environmentService = environmentService;
		}


		public dynamic Worksheet { get; set; }

		//---------------------------------------------------------------------------
		// OnRunStarted --> Application logic
		//---------------------------------------------------------------------------
		protected override void OnRunStarted()
		{
			// This runs before the try, so an exception here is neither traced nor followed by the
			// workbook release in finally.
			SetRunningContext(Worksheet.Parent);
			try
			{
				// Stammdaten einlesen
				using (var step = WorkItems.AddNew<ReadSettingsWorkItem>())
				{
					step.Context = Context;
					step.Run();
					// The master data and constants built next are derived from these settings, so
					// this step must come first.
					Context.WorkbookSettings = step.SheetSettings;
				}

				// Stammdaten speichern
				Context.MdtStammdaten = new Stammdaten(Context.WorkbookSettings);

				// Konstanten laden
				Context.Constants = new SheetConstants(Context.MdtStammdaten);

				// Abfragedialog
				if (ShowDialog())
				{
					// Exportziel ermitteln
					var target = State["ExportZiel"] as ExportZielKostenstellenTextvorlagen;
					// The dialog can confirm without an export target in State, and `as` also
					// yields null for an object of another type.
					if (target == null)
					{
						ShowMessage("Kein Exportziel definiert.");
						return;
					}
					// Exportdatei ermitteln
					var fileName = (State["Filename"] ?? "").ToString().Replace("__", "_");

					// Exportobjekt ermitteln
					var objType = target.ExportTyp == ExportZielKostenstellenTextvorlagenTyp.ExportFile
						? typeof(TextvorlagenKostenstellenTextExporterWorkItem)
						: typeof(TextvorlagenKostenstellenExcelExporterWorkItem);
					using (var export =
						WorkItems.AddNew(objType) as TextvorlagenKostenstellenBaseExporterWorkItem)
					{
						// If the created item is not a base exporter, the method returns silently
						// and Result stays unset.
						if (export == null)
							return;
						// In Textdatei exportieren
						export.Filename = fileName;
						export.Context = Context;
						// This unboxing cast relies on ShowDialog having stored a bool under this
						// key.
						export.Textvorlagen = (bool) State["Textvorlagen"];
						export.Run();

						// Ausgabemeldung
						if (!string.IsNullOrEmpty(export.Error)) // Fehler
						{
							ShowMessage(export.Error);
						}
						else
						{
							// Result is set only when the export finished with empty error text.
							Result = true;
							MessageManager.Show<MessageResult>("KB10045", export.Count);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Tracer.Error("SolvaVel", ex);
				ExceptionInfo.ShowException(this, ex);
			}
			finally
			{
				// This also runs after both early returns and after caught exceptions.
				ExcelAccessService.Release(Context.Workbook);
			}
		}

		private void ShowMessage(string message)
		{
			this.Services.Get<IMessageManager>(true).Show<MessageResult>("KB10074", message);
		}

		private bool ShowDialog()
		{
			// Pfad für die Exportdateien ermitteln
            var path = environmentService.GetExportPath(this);
			// Any sheet not named like the texts tab is exported as cost centres; with no client
			// number the filename ends in "Kostenstellen_0.txt".
			bool isTextvorlagen = (Worksheet.Name == Context.Constants.TAB_TEXTE);
			State["Textvorlagen"] = isTextvorlagen;

			// Dateinamen für den Export ermitteln
            State["Filename"] = System.IO.Path.Combine(path,
				$"{Context.Constants.TOOLPREFIX}{(isTextvorlagen? "Textvorlagen" : "Kostenstellen")}_{Context.MdtStammdaten.Mandant.GetValueOrDefault(0)}.txt");

			var dlg = Items.AddNew<DialogHelper>();
			// A new GUID string serves as the view id, so each call gets a distinct view.
			var view = dlg.AddNewSmartPart(Guid.NewGuid().ToString(), "ExportKostenstelleTextvorlagenView");
			return dlg.ShowForm(view);
		}
	}
}
