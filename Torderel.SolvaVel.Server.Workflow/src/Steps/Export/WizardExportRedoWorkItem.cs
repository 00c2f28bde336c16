/*
 * The page for redoing earlier exports. OnRunStarted seeds State with the available exports,
 * JoinExports false, GobdReport true and the GoBD flag, sets a flag on the "Redo" help state if
 * there is one, and resets the selected-export list. Validate copies both check box values back
 * into Item and passes only when at least one export is selected.
 */
using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface.DataObjects.Export;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	[UsedImplicitly]
	internal sealed class WizardExportRedoWorkItem : PageBaseWorkItem
    {
	    public override bool Validate()
		{
            // Unboxing casts throw unless State still holds bools here; OnRunStarted stores them
            // first.
            Item.JoinExports = (bool) State["JoinExports"];
            Item.GobdReport = (bool)State["GobdReport"];
            return Item.ExportDates != null && Item.ExportDates.Count > 0;
		}

	    protected override void OnRunStarted()
	    {
		    State["Exports"] = Input.Exports;
            State["JoinExports"] = false;
            State["GobdReport"] = true;
            State["Gobd"] = Context.MdtStammdaten.SupportGoBd;
            var helpState = Services.Get<Framework.PresentationModel.Help.IHelpManager>(true).GetHelpState("Redo");
			if (helpState != null)
			{
				helpState.State["MyBoolState"] = Context.MdtStammdaten.SupportGoBd;
			}
		    // A fresh list on every start, so earlier selections are discarded.
		    Item.ExportDates = new List<RedoExport>();
			State["SelectedExports"] = Item.ExportDates;
            Page = SmartPartManager.AddNewSmartPart("ExportRedoExportsView", "ExportRedoExportsView", this);
		}
	}
}
