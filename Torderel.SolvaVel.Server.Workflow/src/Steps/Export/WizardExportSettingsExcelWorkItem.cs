/*
 * The Excel export settings page. OnRunStarted lists the open workbooks of the current workbook
 * context into State, defaults to a new workbook without overwrite and shows the view. WriteBack
 * copies the State choices into Item. Validate reads only Item, so it reflects the current choices
 * only after WriteBack has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class WizardExportSettingsExcelWorkItem : PageBaseWorkItem
    {
	    public void WriteBack()
	    {
			var isNewWorkbook = State["NewWorkbook"];

			// When State holds no bool here (for example null), WriteBack leaves Item unchanged.
			if (isNewWorkbook is bool)
			{
				var newWorkbook = (bool) isNewWorkbook;
				Item.NewWorkbook = newWorkbook;
				Item.Tablename = (State["SheetName"] ?? "").ToString().Trim();
				if (!newWorkbook)
				{
					Item.SelectedWorkbook = State["SelectedWorkbook"] as WorkbooksExcelInstance;
					// With no workbook chosen, the choice falls back to a new workbook, and
					// OverwriteExisting keeps its previous value.
					if (Item.SelectedWorkbook == null)
					{
						Item.NewWorkbook = true;
						return;
					}
				    // Unboxing throws unless OnRunStarted or the view stored a bool.
				    Item.OverwriteExisting = (bool) State["OverwriteExisting"];
				}
			}
	    }

		public override bool Validate()
		{
            if (Item.NewWorkbook)
            {
				return true;
            }

            if (Item.OverwriteExisting)
            {
	            return true;
            }
			// Without overwrite, the sheet name must not exist yet, in any case.
			return Item.SelectedWorkbook.Sheets.Find(item => item.Name.Equals(Item.Tablename, StringComparison.CurrentCultureIgnoreCase)) == null ;
		}

		protected override void OnRunStarted()
		{
			var service = Services.Get<IExcelAccessService>(true);
			IList<WorkbooksExcelInstance> workbooks = service.ReadAllOpenWorkbooksInstance( Context.Workbook);
			State["OpenWorkbooks"]  = workbooks.ToList();
			State["SheetName"] = Input.SheetName;
			State["OverwriteExisting"] = false;
			State["NewWorkbook"] = true;
			Page = SmartPartManager.AddNewSmartPart("ExportSettingsExcel", "ExportSettingsExcel", this);
		}
	}
}
