/*
 * Wizard page that only adds the ExportInformation smart part and overrides no validation.
 */
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class WizardExportInformationItem : PageBaseWorkItem
    {
		protected override void OnRunStarted()
		{
			Page = SmartPartManager.AddNewSmartPart("ExportInformation", "ExportInformation", this);
		}
	}
}
