/*
 * The month selection page. It publishes the available months, the list of selected months and the
 * GoBD flag into State, then shows the ExportMonths view.
 */
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class WizardExportMonthsWorkItem : PageBaseWorkItem
    {
	    public override bool Validate()
		{
            // Passes only when the list exists and contains at least one month.
            return Item.SelectedMonthsForExport != null && Item.SelectedMonthsForExport.Count > 0;
		}

		protected override void OnRunStarted()
		{
			State["Monate"] = Input.Monate;
			State["SelectedMonate"] = Item.SelectedMonthsForExport;
			State["IsGobd"] = Context.MdtStammdaten.SupportGoBd;
            Page = SmartPartManager.AddNewSmartPart("ExportMonths", "ExportMonths", this);
		}
	}
}
