/*
 * The summary page. ShowSummary picks one summary view from the action and target, fills State
 * with the values that view shows, and displays a new instance of it in the "Summary" workspace.
 * Export and redo share a branch: a redo without GoBD lists the exports to reset, Excel shows the
 * workbook settings, and ASCII or Torderel format show Ordnungsbegriff, months and paths.
 * SendExistingEmail shows the e-mail settings. Any other action leaves the page name empty, so
 * nothing is shown. OnSendEmailChanged keeps Item.CreateEmail in step with the SendEmail state.
 */
using System;
using System.Globalization;
using System.Linq;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class WizardSummaryWorkItem : PageBaseWorkItem
    {
	    protected override void OnRunStarted()
		{
			Page = SmartPartManager.AddNewSmartPart("Summary", "SummaryView", this);

		}
	    [StateChanged("SendEmail", ThreadOption.Publisher)]
	    public void OnSendEmailChanged(object sender, StateChangedEventArgs args)
	    {
		    // Reads State rather than args, and the unboxing throws if the value is not a bool.
		    Item.CreateEmail = (bool)State["SendEmail"];
	    }

        public void ShowSummary()
        {
            string pagename = "";
            switch (Item.Action)
            {
                case ExportAction.Export:
                case ExportAction.RedoExport:
                    // A redo without GoBD always takes the reset view, whatever the target.
                    if (Item.Action == ExportAction.RedoExport && !Context.MdtStammdaten.SupportGoBd)
                    {
                        SetReset();
                        pagename = "SummaryResetView";
                    }
                    else
                    {
                        if (Item.Target == ExportTarget.ExportExcel)
                        {
                            SetExcelSettings();
                            pagename = "SummaryExcelView";
                        }
                        else
                        {
                            SetOrdnungsbegriff();
                            SetMonate();
                            SetExport();
                            // Every target other than Ascii and Excel gets the Torderel format
                            // view.
                            pagename = Item.Target == ExportTarget.Ascii
                                ? "SummaryAsciiView"
                                : "SummaryTorderelFormatView"; 
                        }
                    }
                        break;
                case ExportAction.SendExistingEmail:
                    {
                        SetEmailSettings();
                        pagename = "SummaryEmailView";
                        break;
                    }
            }
            var workspace = Services.Get<IWorkspaceManager>(true).GetWorkspace("Summary", this);
            if (workspace != null && !string.IsNullOrEmpty(pagename))
            {
				// A new GUID name on each call adds a fresh smart part every time instead of
				// reusing one name.
				var page = SmartPartManager.AddNewSmartPart(Guid.NewGuid().ToString(), pagename, this);
                workspace.Show(page);
            }
        }

	    private void SetEmailSettings()
	    {
		    State["Empfaenger"] = Item.EMail.Empfaenger;
		    State["Kopie"] = Item.EMail.Kopie;
			State["Betreff"] = GetBetreff();
			// Attachments are listed one per line; string.Join throws if the list is null.
			State["Anhaenge"] = string.Join("\n", Item.EMailAttachment);
			State["Text"] = Item.EMail.Nachricht;
	    }

	    private string GetBetreff()
	    {
			// %AktDatum% becomes today's date in the current culture's short format.
			var betreff = Item.EMail.Betreff.Replace("%AktDatum%", DateTime.Now.ToShortDateString());
			// Kasse takes precedence over Wareneingang; a client that is neither is labelled
			// Warenausgang.
			var miType = Context.MdtStammdaten.IsKasse ? "Kassenerfassung" : Context.MdtStammdaten.IsWareneingang ? "Wareneingang" : "Warenausgang";
			betreff = betreff.Replace("%SolvaVelTyp%", miType);
			return betreff;
		}

	    private void SetReset()
	    {
		    // Sorted with the default comparer of the Exportdatum type before being joined one per
		    // line.
		    var exports = Item.ExportDates.Select(item => item.Exportdatum).ToList();
		    exports.Sort();
            State["Exports"] = string.Join("\n", exports);
	    }

	    private void SetExcelSettings()
	    {
		    if (Item.NewWorkbook)
            {
				// A new workbook has no name yet, so a placeholder text is shown.
				State["Workbook"] = "<Neue Arbeitsmappe>";
            }
            else
            {
				State["Workbook"] = Item.SelectedWorkbook.Name;
            }
			State["SheetName"] = Item.Tablename;
			State["Month"] = Input.SheetName;
            // Overwrite only applies to an existing workbook, so a new one shows "-".
            if (Item.NewWorkbook)
            {
				State["Overwrite"] = "-";
            }
            else
            {
				State["Overwrite"] = (Item.OverwriteExisting ? "Ja" : "Nein");
            }
	    }

	    private void SetExport()
	    {
			// ASCII shows the full file name; the other targets show the folder.
			State["Exportpfad"] = Item.Target != ExportTarget.Ascii ?  Item.ExportPfad : Item.ExportFile;
			if (Context.MdtStammdaten.SupportGoBd)
			{
				// The report path is shown only under GoBD, and it is the export path when
				// UseExportPfad is set.
				State["Autobericht"] = Item.UseExportPfad ? Item.ExportPfad : Item.AutoBerichtPfad;
			}
			State["ShowJoin"] = Item.Action == ExportAction.RedoExport;
			// Blank for a plain export; for a redo it shows "Ja" or "Nein".
			State["Join"] = Item.Action == ExportAction.Export ? "" : (Item.JoinExports ? "Ja" : "Nein");
			// Reads as (Export || GobdReport), so a plain export always shows "Ja".
			State["CreateGobd"] = Item.Action == ExportAction.Export || Item.GobdReport ? "Ja" : "Nein";
		}

	    private void SetMonate()
        {
            if (Item.Action == ExportAction.Export)
            {
                // Sorts the list inside Item itself, not a copy.
                Item.SelectedMonthsForExport.Sort();
				State["Monate"] = string.Join(", ", Item.SelectedMonthsForExport);
				State["MonthLabel"] = (Item.SelectedMonthsForExport.Count == 1 ? "Monat" : "Monate");
            }
            else
            {
                var exports = Item.ExportDates.Select(item => item.Exportdatum).ToList();
                exports.Sort();
                State["Monate"] = string.Join(", ", exports);
				// The label switches between singular and plural by the number of selected
				// exports.
				State["MonthLabel"] = (exports.Count == 1 ? "Export" : "Exporte" );
			}
		}

	    private void SetOrdnungsbegriff()
        {
			// Example: Berater 1234 and Mandant 56 give "01234 / 00056"; a null value prints as
			// 00000.
			State["Ordnungsbegriff"] = $"{Context.MdtStammdaten.Berater ?? 0:D5} / {Context.MdtStammdaten.Mandant ?? 0:D5}";
			State["Sachkontenlaenge"] = (Context.MdtStammdaten.KtoLaenge ?? 0).ToString(CultureInfo.CurrentCulture);
			// Only a positive account number counts as a Verrechnungskonto.
			var verrechnung = Context.MdtStammdaten.Verrechnungskonto != null && Context.MdtStammdaten.Verrechnungskonto > 0;
			State["Verrechnung"] = !verrechnung ? " - " : $"Verrechnungskonto '{Context.MdtStammdaten.Verrechnungskonto.Value}' wird für Buchungsvorschläge ohne Gegenkonto verwendet. ";
		    // A null commit flag shows as "nein".
		    State["Festschreibekennung"] = Item.Festschreibekennung.GetValueOrDefault() ? "ja" : "nein" ;
		    State["ShowFestschreibekennung"] = Item.Target == ExportTarget.TorderelFormat;
		}
	}
}
