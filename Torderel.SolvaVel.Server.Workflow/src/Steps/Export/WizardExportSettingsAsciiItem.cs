/*
 * The ASCII export settings page. OnRunStarted proposes a .txt file in the export path and shows
 * the view. Validate reads the name back from State and rejects an empty name. It lets the user
 * decline overwriting an existing file, and requires the file's folder to exist before it defers
 * to the base check.
 */
using System.IO;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	internal sealed class WizardExportSettingsAsciiItem : PageBaseWorkItem
    {
        public override bool Validate()
		{
            Item.ExportFile = (State["Filename"] ?? "" ).ToString();
            Item.Tablename = Input.SheetName;
            if (string.IsNullOrEmpty(Item.ExportFile))
            {
				MessageManager.Show<MessageResult>("KB10043");
				return false;
            }

            if (File.Exists(Item.ExportFile))
            {
				// Only a No answer stops validation; any other result continues with the existing
				// file.
				if (MessageManager.Show<MessageResult>("KB10048") == MessageResult.No)
				{
					return false;
				}
            }
            if (!GetPfad(Item.ExportFile))
            {
				MessageManager.Show<MessageResult>("KB10044");
				return false;
            }
		    return (base.Validate());
		}

		private bool GetPfad(string itemExportFile)
		{
			// A name without a backslash fails even if it would resolve relative to the current
			// folder. For "C:\Daten\a.txt" the check runs on "C:\Daten".
			if (string.IsNullOrEmpty(itemExportFile) || !itemExportFile.Contains("\\"))
			{
				return false;
			}
			var index = itemExportFile.LastIndexOf("\\", System.StringComparison.Ordinal);
			return Directory.Exists(itemExportFile.Substring(0,index));
		}

		protected override void OnRunStarted()
        {
			var path = Services.Get<IEnvironmentService>(true).GetExportPath(this);
	        // Mandant is padded to five digits, and null becomes 00000. Replacing "__" collapses
	        // the gap left by an empty Year, e.g. "_00042__05.txt" becomes "_00042_05.txt"; the
	        // replacement also applies to the directory part of the path.
	        Item.ExportFile = Path.Combine(path, $"{Context.Constants.TOOLPREFIX}_{Context.MdtStammdaten.Mandant ?? 0:D5}_{Item.Year}_{Item.Month}.txt").Replace("__", "_");
            State["Filename"] = Item.ExportFile;
            Page = SmartPartManager.AddNewSmartPart("ExportSettingsAscii", "ExportSettingsAscii", this);
		}
    }
}
