/*
 * Builds and shows the closing message of an export run. It casts the targets to export output
 * targets and counts the sheets, the export files, the PDF reports (only when SupportsGoBD is set)
 * and the row totals. It then picks a message key and text fragments, and shows one message
 * through MessageManager. If any target was canceled and no export file exists, a different key is
 * shown with no arguments and the method returns early. Under GoBD, when the number of reports
 * differs from the number of export files, the report text becomes a warning and the key changes.
 */
using System.Linq;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects.Export;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class SuccessMessageWorkItem : StepWorkItem
    {
	    public System.Collections.Generic.List<IOutputTarget> Targets { get; set; }
	    public bool SupportsGoBD { get; set; }
	    public string ExportPfad { get; set; }
	    public string PdfPfad { get; set; }

		protected override void OnRunStarted()
		{
            // Cast throws if any target is not an ExportOutputTarget, so Targets must be set and
            // hold only such items before the run starts.
            var targets = Targets.Cast<ExportOutputTarget>().ToList(); ;

            // Each target counts as one sheet.
            var anzahlBlaetter = targets.Count;
            // For example, with three targets of which two have an ExportFile set, this gives 2.
            var erzeugteExportdateien = targets.FindAll(item => !string.IsNullOrEmpty(item.ExportFile)).Count;
		    // Stays 0 without GoBD, so the report-mismatch check further down cannot trigger then.
		    var erzeugteReports = 0;
            if (SupportsGoBD)
            {
                erzeugteReports = targets.FindAll(item => !string.IsNullOrEmpty(item.PdfFile)).Count;
            }
            var anzahlExporte = targets.Sum(item => item.CountAll);
            var anzahlExportiert = targets.Sum(item => item.Rows.FindAll(it2 => it2.Exported).Count);
            var anzahlIgnoriert = targets.Sum(item => item.Rows.FindAll(it2 => it2.Ignore).Count);
            var anzahlNichtExportiert = targets.Sum(item => item.Rows.FindAll(it2 => it2.NoExport).Count);

            var anzahlNicht = anzahlNichtExportiert + anzahlExportiert;
            // Example: 100 rows in total, 5 ignored and 80 exported leaves 15 as the rest.
            var anzahlRest = anzahlExporte - anzahlIgnoriert - anzahlExportiert;

            var canceled = targets.FindAll(it => it.Canceled);

            var messageType = "KB10033";

            // The singular text is used only for exactly one file; zero or several files use the
            // counted form.
            var msgExports = erzeugteExportdateien == 1
                ? "Die Exportdatei wurde erzeugt"
                : $"{erzeugteExportdateien} Exportdateien wurden erzeugt";

            // With exactly one file the sheet sentence is left out; otherwise it names the number
            // of sheets.
            var msgAllExportRest = erzeugteExportdateien == 1
                ? ""
                : $"Die Eingabezeilen verteilen sich auf {anzahlBlaetter} Blätter.\n";

            var msgReports = string.Empty;

		    // When targets were canceled and nothing was written, only the bare message is shown
		    // and none of the texts built above are used.
		    if (canceled.Count > 0 && erzeugteExportdateien == 0)
            {
                messageType = "KB10034";
                MessageManager.Show<MessageResult>(messageType);
                return;
            }

            if (SupportsGoBD)
            {
                // The plural wording is used only above one report, and the sentence ends with
                // PdfPfad.
                msgReports = "Zur Dokumentation im Rahmen der GoBD " + (erzeugteReports > 1
                                ? $"wurden {erzeugteReports} Berichte"
                                : "wurde ein Bericht") +
                             " mit Exportdaten im Pfad\n" + PdfPfad + " erstellt.";
            }

            // Example: 3 export files and 2 reports switch to KB10032 with the "not all documents"
            // text; 0 export files give the "no document" text instead.
            if (SupportsGoBD && erzeugteExportdateien != erzeugteReports)
            {
                messageType = "KB10032";

                msgReports = (erzeugteExportdateien > 0
                                 ? "Es konnten nicht alle GoBD-relevanten PDF/A-3 Dokumente erstellt werden."
                                 : "Es konnte kein GoBD-relevante PDF/A-3 Dokument erstellt werden.") +
                             "\nZur ordnungsgemäßen Dokumentation ist die Erstellung des Dokuments notwendig.";
            }


            // The nine values are passed positionally in this order after the message key.
            MessageManager.Show<MessageResult>(messageType, anzahlExporte, anzahlRest, anzahlNicht, anzahlExportiert,
                anzahlNichtExportiert, msgAllExportRest, msgExports, ExportPfad, msgReports);
        }
	}
}
