/*
 * Imports rows into the workbook in Textvorlagen or Kostenstellen mode, chosen by the active
 * sheet's name, from one of three sources: a text file, an open Excel workbook or Rechnungswesen.
 * OnRunStarted calls ShowDialog, which fills the shared State with file name, column defaults,
 * account ranges and open workbooks, then shows a modeless dialog and pumps events until it
 * closes. On confirmation DialogClosed calls Import, which runs the work item for the source
 * chosen in State, merges the returned rows through MergeRowsWorkitem and reports the outcome. The
 * textvorlagen field is set in ShowDialog and read by every import step, so ShowDialog has to run
 * before Import.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Steps.ImportText;

namespace Torderel.SolvaVel.Server.Workflow.EntryPoints
{
    [Torderel.Framework.Diagnostics.UsedImplicitlyAttribute]
    [WorkItem(typeof(IImportTextWorkItem))]
    public sealed class ContextBasedEntrypoint : ContextBasedEntrypointBase, IImportTextWorkItem
    {
        #region Fields

        /// <summary>
        /// Provides the stored column defaults and the import path, and receives the folder of a
        /// successfully imported text file.
        /// </summary>
        private readonly IEnvironmentService environmentService;

        /// <summary>
        /// Set only by DialogClosed and never reset, so it ends the event loop in Show; a second
        /// call to Show would return at once.
        /// </summary>
        private bool closed;
        /// <summary>
        /// Built at the start of Import and handed to every import and merge work item of that run.
        /// </summary>
        private SetupHeaderColumns setupHeaderColumns;
        /// <summary>
        /// True when the worksheet name equals TAB_TEXTE; it picks the settings keys, the file name
        /// and the first SetupHeaderColumns argument, which is its negation.
        /// </summary>
        private bool textvorlagen;

        #endregion

        #region Constructors and Destructors

        public ContextBasedEntrypoint([ServiceDependency] IEnvironmentService environmentService)
        {
            this.environmentService = environmentService;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the error text of the last failed import work item so it can be shown to the user.
        /// </summary>
        private string Error { get; set; }

        /// <summary>
        /// Its Parent is used as the Excel object in OnRunStarted, and its Name decides the
        /// textvorlagen mode in ShowDialog.
        /// </summary>
        public dynamic Worksheet { get; set; }

        #endregion

        #region Public Methods and Operators

        [StateChanged("SelectedSheet", ThreadOption.UserInterface)]
        [UsedImplicitly]
        public void OnSelectedSheetChanged(object sender, StateChangedEventArgs args)
        {
            // A change with no previous value is skipped, so only later changes activate a sheet;
            // a first selection made by ShowDialog is one such change if no sheet was set before.
            if (args.OldValue == null)
            {
                return;
            }

            var workbook = State["SelectedWorkbook"] as WorkbooksExcelInstance;

            if (workbook == null)
            {
                return;
            }

            var sheet = args.NewValue as WorkbookSheet;

            // A NewValue that is not a WorkbookSheet reaches ActivateSheet as null.
            ExcelAccessService.ActivateSheet(sheet, workbook, Context.Workbook.Application);
        }

        [StateChanged("SelectedWorkbook", ThreadOption.UserInterface)]
        [UsedImplicitly]
        public void OnSelectedWorkbookChanged(object sender, StateChangedEventArgs args)
        {
            if (args.OldValue == null)
            {
                return;
            }

            var workbook = args.NewValue as WorkbooksExcelInstance;

            if (workbook == null)
            {
                return;
            }

            ExcelAccessService.ActivateWorkbook(workbook, Context.Workbook.Application);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The Excel object is released in finally whether the dialog succeeds or throws, and any
        /// exception is traced and shown instead of being passed on.
        /// </summary>
        protected override void OnRunStarted()
        {
            var excel = Worksheet.Parent;

            try
            {
                SetRunningContext(excel);

                ShowDialog();
            }
            catch (Exception ex)
            {
                Tracer.Error("SolvaVel", ex);
                ExceptionInfo.ShowException(this, ex);
            }
            finally
            {
                ExcelAccessService.Release(excel);
            }
        }

        private void DialogClosed(object sender, DataEventArgs<bool> e)
        {
            // Data is true when the dialog was confirmed; only then are rows imported.
            if (e.Data)
            {
                Import();
            }

            // Set after Import returns, so the loop in Show keeps pumping events until the import
            // has finished.
            closed = true;
        }

        /// <summary>
        /// Parses the string form of the State value, so "True" gives true, while a missing value
        /// or text such as "yes" gives false.
        /// </summary>
        private bool GetBoolValue(string key)
        {
            var value = State[key];

            if (value == null)
            {
                return false;
            }

            bool result;
            if (!bool.TryParse(value.ToString(), out result))
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// A missing or unparseable value yields -1, e.g. "3" gives 3 and "" gives -1; callers pass
        /// this on as a column number or account bound.
        /// </summary>
        private int GetValue(string key)
        {
            var value = State[key];

            if (value == null)
            {
                return -1;
            }

            int result;
            if (!int.TryParse(value.ToString(), out result))
            {
                return -1;
            }

            return result;
        }

        private void Import()
        {
            try
            {
                // Unboxing a missing SelectedSource throws and is caught below; a value matching
                // no case leaves textzeilen null.
                var source = (ImportSourceKostenstellenTextvorlagenTyp)State["SelectedSource"];

                // An unset account length falls back to 4, the same default SetAccountPattern
                // uses.
                setupHeaderColumns = new SetupHeaderColumns(
                    !textvorlagen, Context.MdtStammdaten.IsKasse, Context.MdtStammdaten.KtoLaenge ?? 4);

                List<Textzeile> textzeilen = null;

                switch (source)
                {
                    case ImportSourceKostenstellenTextvorlagenTyp.ImportFile:
                        textzeilen = ImportTextfile();
                        break;
                    case ImportSourceKostenstellenTextvorlagenTyp.ImportExcel:
                        textzeilen = ImportExcel();
                        break;
                    case ImportSourceKostenstellenTextvorlagenTyp.ImportRechnungswesen:
                        textzeilen = ImportRechnungswesen();
                        break;
                }

                // Null means the import failed and has already reported its error, or no source
                // matched; nothing is merged in either case.
                if (textzeilen != null)
                {
                    var ret = MergeZeilen(textzeilen);
                    ShowSuccessMessage(ret);
                    Result = true;
                }

                // Runs after failed imports too, as long as no exception was thrown.
                ExcelAccessService.BringToFront(Context.Workbook);
            }
            catch (Exception ex)
            {
                Tracer.Error("SolvaVel", ex);
                ExceptionInfo.ShowException(this, ex);
            }
        }

        private void ShowSuccessMessage(string message)
        {
            Services.Get<IMessageManager>(true).Show<MessageResult>("KB10023", message);
        }

        private string MergeZeilen([NotNull] List<Textzeile> zeilen)
        {
            using (var workitem = WorkItems.AddNew<MergeRowsWorkitem>())
            {
                workitem.Rows = zeilen;
                // The cast throws when Overwrite is missing from State; the exception reaches the
                // handler in Import.
                workitem.Overwrite = (bool)State["Overwrite"];
                workitem.Context = Context;
                workitem.HeaderColumns = setupHeaderColumns;
                workitem.Textvorlagen = textvorlagen;

                workitem.Run();

                return workitem.Message;
            }
        }

        private List<Textzeile> ImportExcel()
        {
            using (var workitem = WorkItems.AddNew<ImportOpenWorkbookWorkItem>())
            {
                workitem.Context = Context;
                workitem.Textvorlagen = textvorlagen;
                workitem.ColumnHeaders = setupHeaderColumns;

                workitem.SelectedSheet = State["SelectedSheet"] as WorkbookSheet;
                workitem.Workbook = State["SelectedWorkbook"] as WorkbooksExcelInstance;

                // Any column without a usable State value is passed as -1.
                workitem.RowStart = GetValue("ImportFirstRow");
                workitem.SpalteNummer = GetValue("SpalteKonto");
                workitem.SpalteGegenkonto = GetValue("SpalteGegenkonto");
                workitem.SpalteKost1 = GetValue("SpalteKost1");
                workitem.SpalteKost2 = GetValue("SpalteKost2");
                workitem.SpalteText = GetValue("SpalteText");
                workitem.SpalteWarenart = GetValue("SpalteWarenart");

                // The write-back flag is read before the import runs, but the columns are saved
                // only after a successful run.
                var s = State["WriteColumnsBack"];
                var writeback = false;
                if (s != null)
                {
                    writeback = (bool)s;
                }
                workitem.Run();

                // On failure the error is always shown, even when empty, unlike the other two
                // import paths.
                if (!workitem.RetVal)
                {
                    Result = false;
                    Error = workitem.Error;
                    ShowMessage(Error);

                    return null;
                }

                if (writeback)
                {
                    workitem.SaveColumns(textvorlagen, Context.MdtStammdaten.IsKasse);
                }

                return workitem.ReturnValue;
            }
        }

        private List<Textzeile> ImportRechnungswesen()
        {
            using (var item = WorkItems.AddNew<ImportRechungswesenWorkItem>())
            {
                item.Context = Context;
                item.ColumnsHeaderColumns = setupHeaderColumns;
                // Missing or unparseable bounds reach the work item as -1.
                item.KontoVon = GetValue("KontoVon");
                item.KontoBis = GetValue("KontoBis");
                item.Sachkonten = GetBoolValue("Sachkonten");
                item.Personenkonten = GetBoolValue("Personenkonten");

                item.Run();

                // An error is shown only when the work item supplied text; the method returns null
                // either way.
                if (!item.Successfully)
                {
                    Result = false;
                    Error = item.Error;

                    if (!string.IsNullOrEmpty(Error))
                    {
                        ShowMessage(Error);
                    }

                    return null;
                }

                return item.Result;
            }
        }

        private List<Textzeile> ImportTextfile()
        {
            // A missing Filename becomes an empty string below.
            var fileName = State["Filename"];

            using (var item = WorkItems.AddNew<ImportTextFileWorkItem>())
            {
                item.Filename = (fileName ?? "").ToString();
                item.Context = Context;
                item.Textvorlagen = textvorlagen;
                item.ColumnHeaders = setupHeaderColumns;

                item.Run();

                if (!item.RetVal)
                {
                    Result = false;
                    Error = item.Error;

                    if (!string.IsNullOrEmpty(Error))
                    {
                        ShowMessage(Error);
                    }

                    return null;
                }

                // The folder is stored for the next import. Directory is null for a root-less file
                // name, in which case nothing is stored.
                var path = new FileInfo(item.Filename).Directory;
                if (path != null)
                {
                    environmentService.SetSetting("ImportVerzeichnis", path.FullName);
                }

                return item.ReturnValue;
            }
        }

        private void ShowMessage(string wi)
        {
            Services.Get<IMessageManager>(true).Show<MessageResult>("KB10022", wi);
        }

        /// <summary>
        /// Stored settings win over the literal defaults, which are column numbers starting at 1.
        /// Keys are prefixed KE_ for Textvorlagen with IsKasse, WE_ for other Textvorlagen and KST_
        /// for Kostenstellen. Columns not set for a mode, such as SpalteWarenart under KE_ and
        /// KST_, read as -1 in ImportExcel unless State already holds them.
        /// </summary>
        private void InitSettings()
        {
            if (textvorlagen)
            {
                if (Context.MdtStammdaten.IsKasse)
                {
                    State["SpalteGegenkonto"] = environmentService.GetSetting("KE_ImportSpalteGegenkonto") ?? 1;
                    State["SpalteText"] = environmentService.GetSetting("KE_ImportSpalteText") ?? 2;
                    State["SpalteKost1"] = environmentService.GetSetting("KE_ImportSpalteKost1") ?? 3;
                    State["SpalteKost2"] = environmentService.GetSetting("KE_ImportSpalteKost2") ?? 4;
                    State["ImportFirstRow"] = environmentService.GetSetting("KE_ImportErsteZeile") ?? 2;
                }
                else
                {
                    State["SpalteKonto"] = environmentService.GetSetting("WE_ImportSpalteKonto") ?? 1;
                    State["SpalteGegenkonto"] = environmentService.GetSetting("WE_ImportSpalteGegenkonto") ?? 2;
                    State["SpalteText"] = environmentService.GetSetting("WE_ImportSpalteText") ?? 3;
                    State["SpalteWarenart"] = environmentService.GetSetting("WE_ImportSpalteWarenart") ?? 4;
                    State["SpalteKost1"] = environmentService.GetSetting("WE_ImportSpalteKost1") ?? 5;
                    State["SpalteKost2"] = environmentService.GetSetting("WE_ImportSpalteKost2") ?? 6;
                    State["ImportFirstRow"] = environmentService.GetSetting("WE_ImportErsteZeile") ?? 2;
                }
            }
            else
            {
                State["SpalteKonto"] = environmentService.GetSetting("KST_ImportSpalteKonto") ?? 1;
                State["SpalteText"] = environmentService.GetSetting("KST_ImportSpalteText") ?? 2;
                State["ImportFirstRow"] = environmentService.GetSetting("KST_ImportErsteZeile") ?? 2;
            }
        }

        /// <summary>
        /// Derives input patterns and default account ranges from the account length, raising
        /// lengths below 4 to 4. For length 6: pattern "##### ##", Sachkonto pattern "#### ##",
        /// VonPerson 1000000, BisPerson 9999900+99=9999999, VonSachkonto 100, BisSachkonto
        /// 999900+99=999999. For length 4: "#####", "####", 10000–99999 and 1–9999.
        /// </summary>
        private void SetAccountPattern()
        {
            int ktoLaenge = Context.MdtStammdaten.KtoLaenge ?? 4;
            if (ktoLaenge < 4)
            {
                ktoLaenge = 4;
            }

            // For lengths above 4 the extra digits follow a space; dropping the first character
            // then gives the Sachkonto pattern, which is one digit shorter.
            string pattern = ktoLaenge == 4 ? "#####" : "##### " + "#".PadLeft(ktoLaenge - 4, '#');
            var pattern2 = pattern.Substring(1);

            State["Laenge"] = ktoLaenge;
            State["PatternPerson"] = pattern;
            State["PatternSachkonto"] = pattern2;

            State["VonPerson"] = (long)(10000 * Math.Pow(10, ktoLaenge - 4));
            State["VonSachkonto"] = (long)(1 * Math.Pow(10, ktoLaenge - 4));
            State["BisPerson"] = (long)(99999 * Math.Pow(10, ktoLaenge - 4)) + (ktoLaenge == 4 ? 0 : int.Parse("9".PadLeft(ktoLaenge - 4, '9')));
            State["BisSachkonto"] = (long)(9999 * Math.Pow(10, ktoLaenge - 4)) + (ktoLaenge == 4 ? 0 : int.Parse("9".PadLeft(ktoLaenge - 4, '9')));
        }

        private void Show()
        {
            // The dialog is parented to the Excel application window through its handle, and the
            // handler is attached before Show so no close is missed.
            var dlg = Items.AddNew<DialogHelper>();
            var form = dlg.AddNewSmartPart(Guid.NewGuid().ToString(), "ImportKostenstellenTextvorlagenView");
            int hwnd = Context.Workbook.Application.Hwnd;
            IWaitModelessForm waitModelessForm = dlg.CreateModelessForm();
            waitModelessForm.DialogClosed += DialogClosed;
            waitModelessForm.Show(form, hwnd);

            // DoEvents is called repeatedly, so this method blocks its caller until DialogClosed
            // sets closed.
            while (!closed)
            {
                dlg.DoEvents();
            }

            waitModelessForm.DialogClosed -= DialogClosed;
        }

        /// <summary>
        /// textvorlagen must be set before InitSettings and the file name, since both depend on it.
        /// The default file is path plus TOOLPREFIX, the mode word and the Mandant, e.g. prefix +
        /// "Kostenstellen_0.txt" when Mandant is null.
        /// </summary>
        private void ShowDialog()
        {
            var path = environmentService.GetImportPath(this);
            textvorlagen =
                Worksheet.Name == (Context.Constants.TAB_TEXTE).ToString(CultureInfo.InvariantCulture);

            State["Textvorlagen"] = textvorlagen;
            State["IsKasse"] = Context.MdtStammdaten.IsKasse;
            State["Filename"] =
                Path.Combine(
                    path,
                    string.Format(
                        "{0}{1}_{2}.txt",
                        Context.Constants.TOOLPREFIX,
                        textvorlagen ? "Textvorlagen" : "Kostenstellen",
                        (Context.MdtStammdaten.Mandant ?? 0).ToString(CultureInfo.InvariantCulture)));
            State["Context"] = Context;

            InitSettings();

            SetAccountPattern();
            
            var excel = Services.Get<IExcelAccessService>(true);

            // The list also goes into State so the dialog can offer the open workbooks.
            IList<WorkbooksExcelInstance> available = excel.ReadAllOpenWorkbooksInstance(Context.Workbook);

            State["OpenWorkbooks"] = available;

            // Preselects the first open workbook and its first sheet; with none open these State
            // keys keep any earlier value.
            if (available.Count > 0)
            {
                var openWorkbookInstance = available[0];
                State["SelectedWorkbook"] = openWorkbookInstance;
                if (openWorkbookInstance.Sheets.Count > 0)
                {
                    State["SelectedSheet"] = openWorkbookInstance.Sheets[0];
                }
            }

            // Returns only after the dialog has closed and any confirmed import has run.
            Show();
        }

        #endregion
    }
}
