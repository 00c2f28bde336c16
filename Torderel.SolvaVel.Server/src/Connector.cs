/*
 * Hosts an embedded application and exposes entry points that each run one work item: a work item
 * for the requested interface is fetched from the work item manager under the root work item, its
 * inputs are set, it is run, and its result flag or value is returned. Most entry points call
 * CheckLogging first, which can raise the trace level to Data, and several apply skinning before
 * running, which registers the skin on first use. The application is started in the constructor
 * and stopped and disposed by Dispose. The work item manager and the help file path are looked up
 * on first use and cached. When the fetched object does not implement the requested interface, the
 * methods return false, -1 or nothing instead of running it.
 */
using System;
using System.IO;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.Pdf;

namespace Torderel.SolvaVel.Server
{
    /// <summary>
    /// Keeps the class out of COM type export.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class Connector : IDisposable
    {
        /// <summary>
        /// Created and started in the constructor; every service and the root work item are reached
        /// through it, so it must stay running while any entry point is called.
        /// </summary>
        private readonly EmbeddedDFLApp app;
        /// <summary>
        /// Cached full path of the help file, filled by the HelpFile getter on first access.
        /// </summary>
        private string helpfile;
        /// <summary>
        /// Cached work item manager, filled by the WorkItemManager getter on first access.
        /// </summary>
        private IWorkItemManager workItemManager;

        /// <summary>
        /// Constructing a Connector starts the embedded application at once, so creation alone has
        /// that side effect.
        /// </summary>
        public Connector()
        {
            app = new EmbeddedDFLApp();
            app.StartApplication();
        }

        /// <summary>
        /// The finalizer passes false, which makes Dispose(bool) return at once; the application is
        /// only stopped through an explicit Dispose call.
        /// </summary>
        ~Connector()
        {
            Dispose(false);
        }

        private string HelpFile
        {
            get
            {
                // The first access combines the environment's program path with the help file name
                // and stores it; later accesses reuse the stored path, so a later change of
                // ProgPath is not picked up.
                return helpfile ?? (helpfile = Path.Combine(Services.Get<IEnvironmentService>(true).ProgPath, "DvSolvaVel.chm"));
            }
        }

        [UsedImplicitly]
        internal MainWorkItem RootWorkItem
        {
            // Casts the application to reach its root work item; every work item below is
            // requested with this root as parent.
            get { return ((ApplicationBase<MainWorkItem>)app).RootWorkItem; }
        }

        [UsedImplicitly]
        private ServiceCollection Services
        {
            get { return app.Services; }
        }

        private IWorkItemManager WorkItemManager
        {
            // Looked up once and kept for the lifetime of the connector.
            get { return workItemManager ?? (workItemManager = Services.Get<IWorkItemManager>(true)); }
        }

        /// <summary>
        /// Passes a range, a column index, the data text and the single-value flag to the
        /// text-write work item, runs it and returns its Result; the using block disposes the work
        /// item afterwards.
        /// </summary>
        internal bool AuswahlSchreiben(object range, int column, string data, bool singleValue)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this, column, data, singleValue))
            {
                using (var workItem = WorkItemManager.GetWorkItem<ITextWriteWorkItem>(RootWorkItem) as UIWorkItem)
                {
                    // The lookup result was already cast to UIWorkItem, so an object that is not a
                    // UIWorkItem arrives here as null and the method returns false without running
                    // anything.
                    if (!(workItem is ITextWriteWorkItem writeWorkItem))
                        return false;
                    writeWorkItem.Range = range;
                    writeWorkItem.Column = column;
                    writeWorkItem.Data = data;
                    writeWorkItem.WriteSingleValue = singleValue;
                    workItem.Run();
                    return writeWorkItem.Result;
                }
            }
        }

        /// <summary>
        /// Runs the text selector work item for a range, with the IsText flag taken from texte, and
        /// returns its Result; unlike AuswahlSchreiben, the work item is not wrapped in a using
        /// block.
        /// </summary>
        internal bool AuswahlTexte(object range, bool texte)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this, texte))
            {
                object workItem1 = WorkItemManager.GetWorkItem<ITextSelectorWorkItem>(RootWorkItem);
                var workItem = workItem1 as UIWorkItem;
                // The interface test is made on the raw lookup result rather than on the
                // UIWorkItem cast.
                if (!(workItem1 is ITextSelectorWorkItem selectorWorkItem))
                    return false;
                selectorWorkItem.Range = range;
                selectorWorkItem.IsText = texte;
                workItem.Run();
                return selectorWorkItem.Result;
            }
        }

        /// <summary>
        /// Shows the message registered under key KB10075 through the message manager; its result
        /// is discarded.
        /// </summary>
        internal void NoLongerSupported()
        {
            Services.Get<IMessageManager>(true).Show<MessageResult>("KB10075");
        }

        /// <summary>
        /// Applies skinning before fetching the posting work item, then passes the worksheet, the
        /// row and the split flag and returns Success; this entry point opens no trace scope of its
        /// own.
        /// </summary>
        internal bool Buchen(object worksheet, int row, bool aufteilen)
        {
            CheckLogging();
            ApplySkinning();
            using (var workItem = WorkItemManager.GetWorkItem<IBuchen>(RootWorkItem) as UIWorkItem)
            {
                if (!(workItem is IBuchen buchen))
                    return false;
                buchen.Worksheet = worksheet;
                buchen.Row = row;
                buchen.Split = aufteilen;
                workItem.Run();
                return buchen.Success;
            }
        }

        /// <summary>
        /// Standard dispose pattern: the real cleanup runs once here and the finalizer is then
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Writes one Verbose trace line joined by semicolons, for example module "Calc", thread 7
        /// and line "start" give "Calc;7;start"; CheckLogging runs first so an activated logging
        /// setting has already raised the level.
        /// </summary>
        internal void DoLog(string module, int threadID, string line)
        {
            CheckLogging();
            Tracer.Verbose("SolvaVel", "{0};{1};{2}", module, threadID, line);
        }

        /// <summary>
        /// Uses the same module;thread;line format as DoLog.
        /// </summary>
        internal void DoPermLog(string module, int threadID, string line)
        {
            CheckLogging();
            // Permanent log lines are written at Error level, which every trace level but Off
            // records.
            Tracer.Error("SolvaVel", "{0};{1};{2}", module, threadID, line);
        }

        /// <summary>
        /// Delegates the registry check to the environment service inside a trace scope.
        /// </summary>
        internal bool ExistsRegistryPath(long keyroot, string keyref)
        {
            using (Tracer.TraceMethod("SolvaVel", this, keyroot, keyref))
                return Services.Get<IEnvironmentService>(true).ExistsRegistryPath(keyroot, keyref);
        }

        /// <summary>
        /// Returns the same program path that the help file and the management executable are
        /// resolved against.
        /// </summary>
        internal string GetProgrammpfad()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
                return Services.Get<IEnvironmentService>(true).ProgPath;
        }

        /// <summary>
        /// Skinning is applied after the lookup and before the type check, so it happens even when
        /// the work item is unusable; the work item is not disposed here.
        /// </summary>
        internal bool ImportDaten(object worksheet)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                object workItem1 = WorkItemManager.GetWorkItem<IImportDaten>(RootWorkItem);
                var workItem = workItem1 as UIWorkItem;
                ApplySkinning();
                if (!(workItem1 is IImportDaten importDaten))
                    return false;
                importDaten.Worksheet = worksheet;
                workItem.Run();
                return importDaten.Result;
            }
        }
        /// <summary>
        /// Runs the data transfer work item limited to the yearly transfer, with Silent set to
        /// false, and returns its Success flag.
        /// </summary>
        internal bool JahresUebernahme(object workbook)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var workItem = WorkItemManager.GetWorkItem<IDatenuebernahme>(RootWorkItem) as UIWorkItem)
                {
                    if (!(workItem is IDatenuebernahme datenuebernahme))
                        return false;
                    datenuebernahme.Workbook = workbook;
                    datenuebernahme.ShowOnlyJahresuebernahme = true;
                    datenuebernahme.Silent = false;
                    workItem.Run();
                    return datenuebernahme.Success;
                }
            }
        }

        /// <summary>
        /// Also used by Zaehlprotokoll in print mode with the parent sheet of the selected range.
        /// </summary>
        internal bool Output(object activeSheet)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var workItem = WorkItemManager.GetWorkItem<IOutput>(RootWorkItem) as UIWorkItem)
                {
                    ApplySkinning();
                    if (!(workItem is IOutput output))
                        return false;
                    output.Worksheet = activeSheet;
                    workItem.Run();
                    return output.Result;
                }
            }
        }

        /// <summary>
        /// message is set to an empty string before the lookup so the out parameter is assigned
        /// even when false is returned early; after a run it carries the print work item's Error
        /// text.
        /// </summary>
        internal bool Print(object worksheet, object workbook, out string message)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                message = "";
                using (var workItem = WorkItemManager.GetWorkItem<IPrint>(RootWorkItem) as UIWorkItem)
                {
                    ApplySkinning();
                    if (!(workItem is IPrint print))
                        return false;
                    print.Worksheet = worksheet;
                    print.Workbook = workbook;
                    workItem.Run();
                    message = print.Error;
                    return print.Success;
                }
            }
        }

        /// <summary>
        /// Unlike the other entry points, a missing work item raises SolvaVelException instead of
        /// returning a failure value; on success the path of the created PDF file is returned.
        /// </summary>
        internal string PrintPdf(object workbook, string pdfPath, string pdffilename, object[] extensions)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this, pdfPath, pdffilename))
                using (Tracer.TraceMethod("SolvaVel", this, workbook, pdfPath, pdffilename, extensions))
                {
                    Tracer.Error("SolvaVel", "Trace this1");
                    using (var workItem1 = WorkItemManager.GetWorkItem<IGoBDPdfWorkItem>(RootWorkItem) as UIWorkItem)
                    {
                        if (!(workItem1 is IGoBDPdfWorkItem gobDPdfWorkItem))
                            throw new SolvaVelException("Konnte GobdPdfWorkItem nicht erstellen");
                        gobDPdfWorkItem.ExcelWorkbook = workbook;
                        gobDPdfWorkItem.Caption = pdffilename;
                        gobDPdfWorkItem.PdfPath = pdfPath;
                        // extensions is read as pairs, the element at index and the one after it.
                        // For {"a","b","c","d"} with bounds 0 to 3, index 0 adds ("a","b"), index
                        // 2 adds ("c","d"), and index 4 ends the loop.
                        for (int index = extensions.GetLowerBound(0); index < extensions.GetUpperBound(0); index += 2)
                        {
                            // A null first element moves index one place on, so the pair is read
                            // starting from the next element: for {null,"p","q"} the call becomes
                            // AddFile("p","q").
                            if (extensions[index] == null)
                                ++index;
                            // The first element is used as the first argument unless its text is
                            // empty, in which case the second is used for both: {"", "x.pdf"}
                            // gives AddFile("x.pdf","x.pdf").
                            gobDPdfWorkItem.AddFile(string.IsNullOrEmpty(extensions[index].ToString()) ? extensions[index + 1].ToString() : extensions[index].ToString(), extensions[index + 1].ToString());
                        }
                        workItem1.Run();
                        return gobDPdfWorkItem.PdfFile;
                    }
                }
        }

        /// <summary>
        /// Returns true only when the environment service yields a non-null value; value is null
        /// otherwise.
        /// </summary>
        internal bool ReadRegistryValue(long keyroot, string keyref, string keyName, out string value)
        {
            using (Tracer.TraceMethod("SolvaVel", this, keyroot, keyref, keyName))
            {
                IEnvironmentService environmentService = Services.Get<IEnvironmentService>(true);
                value = environmentService.GetRegistryValue(keyroot, keyref, keyName);
                return value != null;
            }
        }

        /// <summary>
        /// Runs the settings work item for the active sheet and returns its Result.
        /// </summary>
        internal bool ShowEinstellungen(object activeSheet)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var workItem = WorkItemManager.GetWorkItem<IEinstellungenWorkItem>(RootWorkItem) as UIWorkItem)
                {
                    ApplySkinning();
                    if (!(workItem is IEinstellungenWorkItem einstellungenWorkItem))
                        return false;
                    einstellungenWorkItem.Worksheet = activeSheet;
                    workItem.Run();
                    return einstellungenWorkItem.Result;
                }
            }
        }

        /// <summary>
        /// Shows the help topic with the given number from the help file located by HelpFile.
        /// </summary>
        internal void ShowHelp(int help)
        {
            using (Tracer.TraceMethod("SolvaVel", this))
                Services.Get<IFormProvider>(true).ShowHelp(help, HelpFile);
        }

        /// <summary>
        /// Returns -1 when the save work item is unavailable, otherwise the work item's
        /// ErrorStatus; message is empty unless the work item sets ErrorMessage.
        /// </summary>
        internal int Speichern(object xlWorkbook, bool saveas, out string message)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                message = "";
                using (var workItem = WorkItemManager.GetWorkItem<ISpeichern>(RootWorkItem) as UIWorkItem)
                {
                    if (!(workItem is ISpeichern speichern))
                        return -1;
                    speichern.Workbook = xlWorkbook;
                    speichern.SaveAs = saveas;
                    workItem.Run();
                    message = speichern.ErrorMessage;
                    return speichern.ErrorStatus;
                }
            }
        }

        /// <summary>
        /// Runs the update work item and then interprets its outcome: NoUpdate, a status of 0, -1
        /// and any other status each lead to a different branch below.
        /// </summary>
        public bool Update(object xlWorkbook, bool silent)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var workItem = WorkItemManager.GetWorkItem<IAktualisierung>(RootWorkItem) as UIWorkItem)
                {
                    if (!(workItem is IAktualisierung aktualisierung))
                        return false;
                    aktualisierung.Workbook = xlWorkbook;
                    aktualisierung.Silent = silent;
                    workItem.Run();
                    // Nothing to update counts as success, and no window is brought to the front
                    // and no message is shown.
                    if (aktualisierung.NoUpdate)
                        return true;
                    IExcelAccessService accessService = Services.Get<IExcelAccessService>(true);
                    accessService.BringToFront(aktualisierung.Workbook);
                    IMessageManager messageManager = Services.Get<IMessageManager>(true);
                    // Status 0 shows message KB10052 and, when the update produced a new workbook,
                    // brings that one to the front after the original.
                    if (aktualisierung.ErrorStatus == 0)
                    {
                        messageManager.Show<MessageResult>("KB10052");
                        if (aktualisierung.NewWorkbook != null)
                            accessService.BringToFront(aktualisierung.NewWorkbook);
                        return true;
                    }
                    // Any status other than 0 and -1 shows KB10019 with the error text and returns
                    // false; -1 falls through and returns true without a message.
                    if (aktualisierung.ErrorStatus != -1)
                    {
                        messageManager.Show<MessageResult>("KB10019", aktualisierung.ErrorMessage);
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// rangeSelection is dynamic, so Parent is resolved at run time. Without printing, the
        /// count protocol work item gets the selection and its parent sheet; with printing, the
        /// parent is passed to Output instead.
        /// </summary>
        internal void Zaehlprotokoll(bool drucken, dynamic rangeSelection)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this, drucken))
            {
                if (!drucken)
                {
                    using (var workItem = WorkItemManager.GetWorkItem<IZaehlprotokollWorkItem>(RootWorkItem) as UIWorkItem)
                    {
                        ApplySkinning();
                        if (!(workItem is IZaehlprotokollWorkItem protokollWorkItem))
                            return;
                        protokollWorkItem.Worksheet = rangeSelection.Parent;
                        protokollWorkItem.Range = rangeSelection;
                        workItem.Run();
                        return;
                    }
                }
                dynamic parent = rangeSelection.Parent;
                Output(parent);
                // The parent object obtained from the dynamic range is released through the Excel
                // access service once Output has returned.
                Services.Get<IExcelAccessService>(true).Release(parent);
            }
        }

        /// <summary>
        /// Among the entry points, this is the one that catches every exception: it shows it,
        /// writes it to the trace at Error level and returns false.
        /// </summary>
        internal bool ExportDaten(object worksheet)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                try
                {
                    using (var workItem = WorkItemManager.GetWorkItem<IExportDaten>(RootWorkItem) as UIWorkItem)
                    {
                        ApplySkinning();
                        if (!(workItem is IExportDaten exportDaten))
                            return false;
                        exportDaten.Worksheet = worksheet;
                        workItem.Run();
                        return exportDaten.Result;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionInfo.ShowException("Exportdaten", ex);
                    Tracer.Error("SolvaVel", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs the text export work item for the worksheet and returns its Result.
        /// </summary>
        internal bool ExportTexte(object worksheet)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var workItem = WorkItemManager.GetWorkItem<IExportTextWorkItem>(RootWorkItem) as UIWorkItem)
                {
                    ApplySkinning();
                    if (!(workItem is IExportTextWorkItem exportTextWorkItem))
                        return false;
                    exportTextWorkItem.Worksheet = worksheet;
                    workItem.Run();
                    return exportTextWorkItem.Result;
                }
            }
        }

        /// <summary>
        /// Skinning is applied before the type check, and the work item is not disposed here.
        /// </summary>
        internal bool ImportTexte(object worksheet)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                object workItem1 = WorkItemManager.GetWorkItem<IImportTextWorkItem>(RootWorkItem);
                var workItem = workItem1 as UIWorkItem;
                ApplySkinning();
                if (!(workItem1 is IImportTextWorkItem importTextWorkItem))
                    return false;
                importTextWorkItem.Worksheet = worksheet;
                workItem.Run();
                return importTextWorkItem.Result;
            }
        }

        /// <summary>
        /// The workbook is assigned only when the interface is implemented, but the work item runs
        /// whenever the UIWorkItem cast succeeded.
        /// </summary>
        internal void ShowStammdaten(object xlWorkbook)
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var workItem = WorkItemManager.GetWorkItem<IMasterdataEntryPoint>(RootWorkItem) as UIWorkItem)
                {
                    ApplySkinning();
                    if (workItem is IMasterdataEntryPoint masterdataEntryPoint)
                        masterdataEntryPoint.Workbook = xlWorkbook;
                    if (workItem == null)
                        return;
                    workItem.Run();
                    return;
                }
            }
        }

        /// <summary>
        /// Starts the management executable from the program directory if the file exists; when it
        /// is absent nothing happens and no error is reported.
        /// </summary>
        internal void StarteVerwaltung()
        {
            CheckLogging();
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                string path2 = Path.Combine(Services.Get<IEnvironmentService>(true).ProgPath, "Torderel.SolvaVel.Verwaltung.exe");
                if (File.Exists(path2))
                    System.Diagnostics.Process.Start(path2);
            }
        }

        /// <summary>
        /// Wraps RegisterSkinBuilder in its own trace scope.
        /// </summary>
        private void ApplySkinning()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
                RegisterSkinBuilder();
        }

        /// <summary>
        /// A ServiceMissingException from the environment lookup is swallowed, so a missing service
        /// leaves the trace level as it is.
        /// </summary>
        private void CheckLogging()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                try
                {
                    IEnvironmentService service = Services.Get<IEnvironmentService>(true);
                    // The trace level is raised to Data only when logging is switched on in the
                    // environment and the level is not already Data. Without a trace manager,
                    // nothing changes.
                    if (Tracer.TraceManager == null || !service.IsLoggingActive() || Tracer.TraceManager.TraceLevel == Level.Data)
                        return;
                    // The level is only ever raised here, never lowered, so it stays at Data for
                    // later calls.
                    Tracer.TraceManager.TraceLevel = Level.Data;
                }
                catch (ServiceMissingException)
                {
                }
            }
        }

        /// <summary>
        /// Only the explicit Dispose path stops and disposes the application.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing || app == null)
                return;
            app.StopApplication();
            app.Dispose();
        }

        /// <summary>
        /// Registers and activates the skin once: later calls return early because the skinning
        /// manager then already holds a skin.
        /// </summary>
        private void RegisterSkinBuilder()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                var typeCatalog = RootWorkItem.Services.Get<Framework.Collections.ITypeCatalog>();
                Framework.PresentationModel.Skinning.ISkinningManager skinningManager = RootWorkItem.Services.Get<Framework.PresentationModel.Skinning.ISkinningManager>(false);
                // Returns when the type catalog or skinning manager is unavailable, or when any
                // skin is already registered.
                if (typeCatalog == null || skinningManager == null || skinningManager.Skins.Count != 0)
                    return;
                // The skin folder is the Skins\TORDEREL subfolder of the program path that the
                // environment manager reports for component B0001505.
                var fileInfo = new System.IO.DirectoryInfo(RootWorkItem.Services.Get<Framework.Environment.IEnvironmentManager>(true).GetComponent("B0001505").ProgPath + "\\Skins\\TORDEREL");
                Framework.PresentationModel.Skinning.ISkin skin = RootWorkItem.Services.Get<Framework.PresentationModel.Skinning.ISkinningManager>(true).AddNewSkin("TORDEREL", new Uri(fileInfo.FullName));
                // Every non-null type in the catalog that can be assigned to ISkinBuilder is
                // registered as a skin builder.
                foreach (Type skinBuilderType in typeCatalog.FindAll(delegate(string key, Type reflectedType)
                {
                    if (reflectedType != null)
                        return typeof(Framework.PresentationModel.Skinning.ISkinBuilder).IsAssignableFrom(reflectedType);
                    return false;
                }))
                    skinningManager.AddNewSkinBuilder(skinBuilderType);
                // The new skin is made active before skinning is enabled, and after enabling it is
                // activated again by looking it up by name.
                skinningManager.ActiveSkin = skin;
                skinningManager.Enabled = true;
                skinningManager.ActiveSkin = skinningManager.GetSkin("TORDEREL");
            }
        }
    }
}
