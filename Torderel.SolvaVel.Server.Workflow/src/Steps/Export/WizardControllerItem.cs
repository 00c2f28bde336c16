/*
 * Holds the choices of the export wizard as one mutable object: target and action, period,
 * selected months or earlier exports, paths, Excel workbook settings and e-mail data. The
 * constructor creates empty lists for ExportDates and SelectedMonthsForExport, so code can add to
 * them and count them without a null check. Every other reference property starts as null until
 * something assigns it.
 */
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal sealed class WizardControllerItem
    {
        public ExportTarget Target { get; set; }
	
        public ExportAction Action { get; set; }
		
        public string Year { get; set; }

        public string Month { get; set; }

        public bool CreateEmail { get; set; }

	    public System.Collections.Generic.List<string> SelectedMonthsForExport { get; set; }

	    /// <summary>
	    /// Nullable, so "not set" can be told apart from an explicit false.
	    /// </summary>
	    public System.Nullable<bool> Festschreibekennung { get; set; }
	    public string ExportPfad { get; set; }
	    public bool UseExportPfad { get; set; }
	    public string AutoBerichtPfad { get; set; }

	    public System.Collections.Generic.List<RedoExport> ExportDates { get; set; }

	    public string ExportFile { get; set; }
	    public bool NewWorkbook { get; set; }
	    public WorkbooksExcelInstance SelectedWorkbook { get; set; }
	    public string Tablename { get; set; }
	    public bool OverwriteExisting { get; set; }
	    public bool JoinExports { get; set; }
	    public bool GobdReport { get; set; }
	    public EMail EMail { get; set; }
	    public System.Collections.Generic.List<string> EMailAttachment { get; set; }


	    /// <summary>
	    /// Only the two lists are created here; every other property keeps its default value.
	    /// </summary>
	    public WizardControllerItem()
	    {
	        ExportDates = new System.Collections.Generic.List<RedoExport>();
	        SelectedMonthsForExport = new System.Collections.Generic.List<string>();
	    }
	}
}
