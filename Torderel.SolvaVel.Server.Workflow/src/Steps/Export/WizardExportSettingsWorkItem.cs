/*
 * The general export settings page. OnRunStarted fills State with the GoBD flag, the default for
 * the commit flag, the export path and the report path, each falling back to an environment path
 * when the workbook settings give none. It then shows the view. Validate copies these values into
 * Item and fails with a message when the export folder does not exist. Under GoBD with a separate
 * report path, it also fails when the report folder does not exist.
 */
using System.IO;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal class WizardExportSettingsWorkItem : PageBaseWorkItem
    {
	    public override bool Validate()
		{
            // Unboxing casts rely on OnRunStarted having stored bools in these keys.
            Item.Festschreibekennung = (bool)State["Festschreibung"];
            Item.ExportPfad = (State["ExportPath"] ?? "").ToString();
            if (Context.MdtStammdaten.SupportGoBd)
            {
                Item.UseExportPfad = (bool)State["UseExportPfad"];
                Item.AutoBerichtPfad = (State["AutoBerichtPfad"] ?? "").ToString();
                // The report folder is checked only under GoBD and only when it is not the export
                // folder.
                if (!Item.UseExportPfad && !Directory.Exists(Item.AutoBerichtPfad))
                {
                    MessageManager.Show("KB10042", Item.AutoBerichtPfad);
                    return false;
                }
            }
            // The report folder is checked first, so only its message appears when both folders
            // are missing.
            if (!Directory.Exists(Item.ExportPfad))
            {
                MessageManager.Show("KB10041", Item.ExportPfad);
                return false;
            }
            return (base.Validate());
		}

		protected override void OnRunStarted()
		{
			State["IsGobd"] = Context.MdtStammdaten.SupportGoBd;
			// True only with GoBD and an explicit true setting; a null setting counts as false.
			State["Festschreibung"] = (Context.MdtStammdaten.SupportGoBd) && (Context.WorkbookSettings.Festschreibekennung ?? false);
		    // The ASCII target folder wins when it is not null, even if empty; an empty value is
		    // then replaced just below.
		    var path = Context.WorkbookSettings.ZielVerzeichnisASCII ?? Context.WorkbookSettings.ZielVerzeichnis;
			if (string.IsNullOrEmpty(path))
			{
				path = EnvironmentService.GetActiveDataPath();
			}
			// A null setting defaults to writing the reports into the export path.
			State["UseExportPfad"] = Context.WorkbookSettings.BerichtUseExportPath ?? true;
			State["ExportPath"] = path;

			var berichtPath = Context.WorkbookSettings.BerichtVerzeichnis;
			if (string.IsNullOrEmpty(berichtPath))
			{
				berichtPath = EnvironmentService.GetSafeDatenpfad();
			}
			State["AutoBerichtPfad"] = berichtPath;
			
            UpdateSettings();
            Page = SmartPartManager.AddNewSmartPart("ExportSettings", "ExportSettings", this);
		}
		/// <summary>
		/// The commit option is only shown for the Torderel target, and the target page can change
		/// it later.
		/// </summary>
		internal void UpdateSettings()
		{
			State["ShowFestschreibung"] = (Item.Target == ExportTarget.TorderelFormat);
		}

    }
}
