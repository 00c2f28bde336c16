/*
 * Saves a workbook handed in as a dynamic object and reports the outcome through ErrorStatus (1
 * for an error, 2 for a user cancel) and ErrorMessage. When no save-as is requested and the
 * workbook's Path is an existing directory, it saves in place through a legacy Excel wrapper and
 * sets status 0. Otherwise it suggests a file name and keeps showing a save-as dialog until a
 * usable .xlsm path is saved, the user cancels, or saving fails. Each dialog round checks the path
 * with a separate work item and handles an existing file that is open or has to be deleted first.
 */
using System;
using System.IO;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Steps;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    /// <summary>
    /// Speichernvorgang
    /// </summary>
    [WorkItem(typeof(ISpeichern))]
    [UsedImplicitly]
    public sealed class SpeichernEntryPointWorkItem : ContextBasedEntrypointBase, ISpeichern
    {
        public string ErrorMessage { get; set; }
        public int ErrorStatus { get; set; }
        public bool SaveAs { get; set; }
        public dynamic Workbook { get; set; }

        protected override void OnRunStarted()
        {
            if (Workbook == null)
            {
                ErrorMessage = "Es wurde keine Arbeitsmappe zum Speichern übergeben.";
                ErrorStatus = 1;
                return;
            }
            // A workbook that was never saved has an empty Path, which is not an existing
            // directory, so it also goes to the save-as dialog.
            if (SaveAs || !Directory.Exists(Workbook.Path))
            {
                this.DoSaveWorkbookToFile();
                return;
            }
            try
            {
                // Only IOException is caught here. Any other exception from the wrapper leaves the
                // method with the status unchanged.
                IExcelLegacyWrapper wrapper = ExcelAccessService.CreateExcelLegacyWrapper(this);
                wrapper.SaveWorkbook(Workbook);
                ErrorStatus = 0;
                ErrorMessage = "";
            }
            catch (IOException exception)
            {
                Tracer.Error("SolvaVel", exception);
                ErrorMessage = exception.Message;
                ErrorStatus = 1;
            }
        }

        /// <summary>
        /// checks whether the file has the .XLSM extension
        /// </summary>
        private bool CheckExtension(string filepath)
        {
           FileInfo fileInfo = new FileInfo(filepath);
           // Matches ".xlsm" in any letter case. An existing file with another extension is not
           // offered for overwriting, so it is kept when the dialog reopens.
           if ((fileInfo.Extension.Equals(".XLSM", StringComparison.CurrentCultureIgnoreCase)))
           {
	           return true;
           }
           return false;
        }

        private void DoSaveWorkbookToFile()
        {
            // This runs before anything below reads Context, which supplies the settings, the
            // wrapper and the workbook that is finally saved.
            SetRunningContext(Workbook);
            string path = GetActivePath();

            // The suggestion always starts in the active data folder, even when the workbook
            // already lives elsewhere. Only its name without the extension is reused.
            string filename = string.IsNullOrEmpty(Workbook.Path) ? GetNewFilename() : RemoveExtension(Workbook.Name);
            var datafile = Path.Combine(path, filename);
            NewFilePathStatusEnum status;
            // datafile is passed by ref, so each Retry reopens the dialog with the path the user
            // last entered. Ok and Cancel end the loop.
            do
            {
                status = GetNewFilePath(ref datafile);
            } while (status == NewFilePathStatusEnum.Retry);
        }

        private string GetActivePath()
        {
            IEnvironmentService environmentService = Services.Get<IEnvironmentService>(true);
            return environmentService.GetActiveDataPath();
        }

        private string GetNewFilename()
        {
            WorkbookSettings settings = this.Context.WorkbookSettings;
            // Missing numbers become zeros and are zero-padded. For example, BNR 1234 gives
            // "0001234" and MNR 42 gives "00042".
            string str = settings.BNR.GetValueOrDefault(0L).ToString("D7");
            string str2 = settings.MNR.GetValueOrDefault(0L).ToString("D5");
            int wJBeginnJahr = settings.WJBeginnJahr;
            string str3 = settings.EingabeWaehrung;
            string filenameprefix = this.Context.Constants.TOOLPREFIX;
	        if (!string.IsNullOrEmpty(settings.BerichtInfo))
	        {
				// Every "DE" and "AT" anywhere in the prefix is removed. For example, prefix
				// "XYDE" with BerichtInfo "Q1" becomes "XY_Q1".
				if (filenameprefix.Contains("DE") || filenameprefix.Contains("AT"))
				{
					filenameprefix = filenameprefix.Replace("DE", "");
					filenameprefix = filenameprefix.Replace("AT", "");
				}
				filenameprefix = filenameprefix + "_" + settings.BerichtInfo;
				// With a BerichtInfo, the year comes from WJBeginn instead. If WJBeginn is null,
				// the default DateTime gives year 1.
				wJBeginnJahr = settings.WJBeginn.GetValueOrDefault().Year;
	        }
            // Example without BerichtInfo: "XYDE_0001234_00042_2023_EUR". A single Replace pass
            // turns each "__", for instance from a prefix ending in "_", into one underscore.
            return (filenameprefix + "_" + str + "_" + str2 + "_" + wJBeginnJahr + "_" + str3).Replace("__", "_");
        }

        private NewFilePathStatusEnum GetNewFilePath(ref string filePath)
        {
            // The dialog result "falsch", in any case, is treated as the user cancelling.
            filePath = Context.ExcelLegacyWrapper.GetSaveAsFileName(filePath);
            if (filePath.Equals("falsch", System.StringComparison.InvariantCultureIgnoreCase))
            {
                ErrorStatus = 2; // user cancel
                Tracer.Verbose("SolvaVel", "Abbruch durch den Anwender");
                return NewFilePathStatusEnum.Cancel;
            }
            // unsave characters
            using (CheckUnsafePathWorkItem workItem = this.WorkItems.AddNew<CheckUnsafePathWorkItem>())
            {
                workItem.FilePath = filePath;
                workItem.Run();
                // A rejected path reopens the dialog with the same path, and no message is shown
                // here.
                if (!workItem.Result)
                {
                    
                    return NewFilePathStatusEnum.Retry;
                }
            }

            // An existing file with another extension skips this block and is sent back to the
            // dialog by the extension check below.
            if (File.Exists(filePath) && CheckExtension(filePath)) // allready exists
            {
                if (IsAlreadyOpen(filePath))
                {
                    // ask open again or abort
                    MessageResult result = MessageManager.Show<MessageResult>("KB10011", filePath);
                    // "Yes" reopens the dialog so another name can be chosen. Any other answer
                    // cancels.
                    if (result == MessageResult.Yes) // open again
                    {
                        return NewFilePathStatusEnum.Retry;
                    }
                    ErrorStatus = 2; // user cancel
                    return NewFilePathStatusEnum.Cancel;
                }
                else
                {
                    MessageResult result = MessageManager.Show<MessageResult>("KB10008", filePath);
                    if (result == MessageResult.Yes) // delete and save as
                    {
                        try
                        {
                            // After a successful delete, control falls through to the extension
                            // check, which passes, and then to the save.
                            File.Delete(filePath);
                        }
                        catch (IOException ioe)
                        {
                            Tracer.Error("SolvaVel", ioe);
                            // kann nicht gelöscht werden, neuer name
                            if (MessageManager.Show<MessageResult>("KB10009", ioe.Message) == MessageResult.Yes)
                            {
                                ErrorStatus = 2; // user cancel
                                return NewFilePathStatusEnum.Cancel;
                            }
                            return NewFilePathStatusEnum.Retry;
                        }
                    }
                    else // user cancel
                    {
                        ErrorStatus = 2;
                        return NewFilePathStatusEnum.Cancel;
                    }
                }
            }

			// file does not exist yet
			if (!CheckExtension(filePath))
			{
				// only .xlsm is accepted, so ask again
				return NewFilePathStatusEnum.Retry;
			}

            // save the file
            try
            {
                // A failed save cancels instead of retrying, and the error text is shown to the
                // user.
                Context.ExcelLegacyWrapper.SaveWorkbookAs(filePath, Context.Workbook);
            }
            catch(IOException ioe)
            {
                Tracer.Error("SolvaVel", ioe);
                ErrorStatus = 1;
                MessageManager.Show<MessageResult>("KB10007", ioe.Message);
                return NewFilePathStatusEnum.Cancel;
            }
            // Success leaves ErrorStatus untouched on this path.
            return NewFilePathStatusEnum.Ok;
        }

        private bool IsAlreadyOpen(string filePath)
        {
	        return Context.ExcelLegacyWrapper.IsOpen(filePath);
        }

        private string RemoveExtension(string name)
        {
            FileInfo info = new FileInfo(name);
            // Example: "Report.v2.xlsm" has Extension ".xlsm", found at index 9, so the result is
            // "Report.v2".
            int index = info.Name.IndexOf(info.Extension, StringComparison.Ordinal);
            return info.Name.Substring(0, index);
        }

        private enum NewFilePathStatusEnum
        {
            Ok,
            Cancel,
            Retry
        }
    }
}
