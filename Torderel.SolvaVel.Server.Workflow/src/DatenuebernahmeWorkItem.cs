/*
 * Carries master data, texts, cost centres, counting protocols and bookings over from an existing
 * source context (ContextQuelle) into a newly built target context (ContextTarget). DoWork reads
 * the source sort settings and checks that the source has master data. It then calls
 * CopyStammdaten, which creates ContextTarget, and after that CopyDaten, which runs DoNeuanlage
 * and the text, counting and booking steps. Each step runs a child work item and copies that
 * item's Error into this one on failure. CopyTexte stores the source tool version in toolversion,
 * and CopyBewegungsdaten reads it later, so the call order matters. UpdateSettings merges source
 * settings and sort settings into the target and writes them back.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Server.Workflow.Steps;
using Torderel.SolvaVel.Server.Workflow.Utils;

namespace Torderel.SolvaVel.Server.Workflow
{
    /// <summary>
    /// Workflow item that drives the whole carry-over. Its shared state is ContextTarget, which is
    /// replaced inside CopyStammdaten, and toolversion.
    /// </summary>
    [UsedImplicitly]
    public sealed class DatenuebernahmeWorkItem : BaseAnlageWorkItem
    {
        /// <summary>
        /// When true, the master-data child gets Datenuebernahme false, and CopyDaten stops after
        /// texts and cost centres, skipping counting protocols and bookings.
        /// </summary>
        internal bool Jahresuebernahme { get; set; }
        internal bool Silent { get; set; }
        /// <summary>
        /// Passed to SetGobd on the freshly created target master data, before the constants are
        /// derived from it.
        /// </summary>
        internal bool Gobd { get; set; }

        /// <summary>
        /// Decimal tool version of the source, set in CopyTexte. It stays 0 until then, so
        /// CopyBewegungsdaten depends on CopyTexte having run first, which CopyDaten guarantees.
        /// </summary>
        private decimal toolversion;
        /// <summary>
        /// Backing field for the lazily fetched ExcelAccessService property.
        /// </summary>
        private IExcelAccessService excelAccessService;

        #region Workflow

        /// <summary>
        /// Übernahme von Stammdaten und Buchungen in eine implizit anzulegende Arbeitsmappe
        /// aus einer früheren Version.
        /// </summary>
        protected override void DoWork()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                SetCaption("Lese Einstellungen");
                // Einstellungen der zu übernehmenden Mappe auslesen
                if (!(UebernahmeEinstellungen())) return;
                //Stammdaten aus Quelle = WorkbookSettings.Angelegt prüfen
                //-> Wenn nicht, Fehlermeldung
                if (!ContextQuelle.WorkbookSettings.Angelegt)
                {
                    // This early return also skips the event re-enabling and sheet activation at
                    // the end of DoWork.
                    Error = "In der Arbeitsmappe sind noch keine Stammdaten angelegt.";
                    Success = false;
                    return;
                }

                SetCaption("Kopiere Stammdaten");


                {
                    // Must run before CopyDaten because it creates ContextTarget. Its failure is
                    // only recorded, and DoWork still goes on to CopyDaten.
                    CopyStammdaten();
                }
                SetCaption("Kopiere Daten");
                CopyDaten();

                // Ends with the target workbook active, showing its "Stammdaten" sheet. The sheet
                // wrapper is disposed by the using block.
                ContextTarget.Workbook.Activate();
                using (ISheetWrapper target = ContextTarget.ExcelLegacyWrapper.FindSheet("Stammdaten", ContextTarget.Workbook))
                {
                    target.Activate();
                }

                var app = ContextTarget.Workbook.Application;
                // Switches events back on for the target workbook's application object, then hands
                // that reference to Release.
                ContextTarget.ExcelLegacyWrapper.SetEnableEvents(true, app);
                ContextTarget.ExcelLegacyWrapper.Release(app);
                // A failed step shows through Error; steps that never report success leave Success
                // false, so Success is taken from Error.
                Success = string.IsNullOrEmpty(Error);
            }
        } 

        /// <summary>
        /// The order is needed: the settings are updated and merged first, because the master data
        /// and constants built below read ContextTarget.WorkbookSettings. Child Success flags are
        /// not checked here.
        /// </summary>
        protected override void UpdateSettings()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                using (var updateSettingsWorkItem = WorkItems.AddNew<UpdateWorkbookSettingsWorkItem>())
                {
                    updateSettingsWorkItem.Settings = ContextTarget.WorkbookSettings;
                    updateSettingsWorkItem.Run();
                }

                using (var mergeWorkItem = WorkItems.AddNew<MergeSettingsWorkItem>())
                {
                    mergeWorkItem.ContextTarget = ContextTarget;
                    mergeWorkItem.ContextSource = ContextQuelle;
                    mergeWorkItem.Run();
                }
                using (var sortWorkItem = WorkItems.AddNew<MergeSortSettingsWorkItem>())
                {
                    sortWorkItem.ContextTarget = ContextTarget;
                    sortWorkItem.ContextSource = ContextQuelle;
                    sortWorkItem.Run();
                }

                // Creates master data when none exists; otherwise applies the merged settings to
                // the existing object, keeping it in place.
                if (ContextTarget.MdtStammdaten == null)
                {
                    ContextTarget.MdtStammdaten = new Stammdaten(ContextTarget.WorkbookSettings);
                }
                else
                {
                    ContextTarget.MdtStammdaten.ApplySettings(ContextTarget.WorkbookSettings);
                }

                // Constants are derived from the master data, so they are rebuilt after it changes
                // and before the settings are written.
                ContextTarget.Constants = new SheetConstants(ContextTarget.MdtStammdaten); 

                using (var writeSettings = WorkItems.AddNew<WriteSettingsWorkItem>())
                {
                    writeSettings.Context = ContextTarget;
                    writeSettings.Run();
                }
            }
        }

        /// <summary>
        /// Kopiert die Bewegungsdaten von der Quelle zum Ziel (ContextTarget)
        /// unter Berücksichtigung der Version
        /// </summary>
        private void CopyBewegungsdaten()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Passes toolversion, which CopyTexte set, and this item as the progress target.
                // The child uses the version to handle the source format.
                using (var copyBewegungsdatenWorkItem = WorkItems.AddNew<CopyBewegungsdatenWorkItem>())
                {
                    copyBewegungsdatenWorkItem.ContextSource = ContextQuelle;
                    copyBewegungsdatenWorkItem.ContextTarget = ContextTarget;
                    copyBewegungsdatenWorkItem.Version = toolversion;
                    copyBewegungsdatenWorkItem.Progress = this;
                    copyBewegungsdatenWorkItem.Run();
                    // On failure the child's message overwrites any earlier Error.
                    if (!copyBewegungsdatenWorkItem.Success)
                    {
                        Success = false;
                        Error = copyBewegungsdatenWorkItem.Error;
                    }
                }
            }
        }

        /// <summary>
        /// Daten (Bewegungsdaten, Texte, Kosten) übernehmen
        /// </summary>
        private void CopyDaten()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Status merken und umstellen
                int status = ContextQuelle.ExcelLegacyWrapper.Status();
                try
                {
                    // The source wrapper's status is saved just above and replaced with a fixed
                    // value for the copy. The finally block restores the saved value on every exit
                    // path.
                    ContextQuelle.ExcelLegacyWrapper.SetStatus(-4140);
                    // Neuanlage
                    if (! DoNeuanlage()) return;

                    // Runs only if DoNeuanlage returned true; a false result leaves through the
                    // return above, and the finally block still runs.
                    SetCaption("Texte kopieren");
                    CopyTexte();

                    // During a year carry-over, only texts and cost centres follow the creation
                    // step.
                    if (!Jahresuebernahme)
                    {
                        if (ContextTarget.MdtStammdaten.IsKasse)
                        {
                            var quellversion = ContextQuelle.WorkbookSettings.ToolStand;
                            // Counting protocols are copied only for a cash target (IsKasse) whose
                            // source ToolStand is at least 24. For example, ToolStand 23 skips
                            // straight to the bookings.
                            if (quellversion >= 24)
                            {
                                CopyZaehlprotokoll();
                            }
                        }
                        SetCaption("Daten kopieren");

                        CopyBewegungsdaten();
                    }
                    return;
                }
                catch (Exception e)
                {
                    // An exception in any step ends CopyDaten at that point. The later steps are
                    // not run, and the message becomes Error.
                    Error = e.Message;
                    Success = false;

                }
                finally
                {
                    ContextQuelle.ExcelLegacyWrapper.SetStatus(status);
                    // Runs even after an exception or early return, so the target window is always
                    // brought to the front.
                    ContextTarget.ExcelLegacyWrapper.BringWindowToFront(ContextTarget.Workbook);
                }
            }
        }

        private IExcelAccessService ExcelAccessService
        {
            // Fetched from Services on first use and cached in the field, so every later access
            // returns the same instance.
            get { return excelAccessService ?? (excelAccessService = Services.Get<IExcelAccessService>(true)); }
        }

        /// <summary>
        /// Stammdaten kopieren
        /// </summary>
        private void CopyStammdaten()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Initialisieren des Workitems
                using (var copyStammdatenWorkItem = WorkItems.AddNew<CopyStammdatenWorkItem>())
                {
                    // Initialisierung des Contexttargets im Rahmen einer Datenübernahme (nur hier!)
                    ContextTarget = new NeuanlageContext { MdtStammdaten = new Stammdaten(ContextQuelle.WorkbookSettings) };
                    // update GOBD Einstellung entsprechend der Datenübernahme
                    ContextTarget.MdtStammdaten.SetGobd(Gobd);
                    // default Constants
                    ContextTarget.Constants = new SheetConstants(ContextTarget.MdtStammdaten);
                    // The target context is created here and only here. Its master data is built
                    // from the source settings, and it gets its own Excel wrapper bound to this
                    // item. From now on every step works on this object.
                    ContextTarget.ExcelLegacyWrapper = ExcelAccessService.CreateExcelLegacyWrapper(this);

                    // Parameter übergeben
                    copyStammdatenWorkItem.ContextSource = ContextQuelle;
                    copyStammdatenWorkItem.ContextTarget = ContextTarget;
                    copyStammdatenWorkItem.Datenuebernahme = !Jahresuebernahme; // im Rahmen einer Jahresübernahme nicht den Anlagename und ... kopieren 
                    // Kopieren
                    copyStammdatenWorkItem.Run();
                    // Fehlernachverarbeitung (in diesem Falle durchstoßen!)
                    if (!copyStammdatenWorkItem.Success)
                    {
                        // The failure is recorded, but DoWork continues with CopyDaten anyway.
                        Success = false;
                        Error = copyStammdatenWorkItem.Error;
                    }
                }
            }
        }

        /// <summary>
        /// Kopieren der Texte
        /// </summary>
        private void CopyTexte()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Toolversion ermittlen, erkennt Werte 120-999 als 1.20 - 9.99 zur Feinabgrenzung die jeweilige Version des WorkItems abfragen!
                var tools = Services.Get<IEnvironmentService>(true);
                // toolversion is stored even when the method returns below, so CopyBewegungsdaten
                // always receives it. Thresholds: below 1.2 nothing is copied, from 1.2 to below 2
                // only texts, and from 2 upward texts and cost centres. For example, 1.5 copies
                // texts and then returns at the 2m check.
                toolversion = tools.ToolversionDecimal(ContextQuelle.WorkbookSettings.ToolVersion);
                // 1/Alpha-Version kein Import von Texten verfügbar
                if (toolversion < 1.2m) return;
                // Initialisieren des Workitems für Texte
                using (var copyTextWorkItem = WorkItems.AddNew<CopyTextWorkItem>())
                {
                    // Parameter übergeben
                    copyTextWorkItem.ContextSource = ContextQuelle;
                    copyTextWorkItem.ContextTarget = ContextTarget;
                    copyTextWorkItem.Version = toolversion;
                    // Kopieren
                    copyTextWorkItem.Run();
                    // Fehlernachverarbeitung (schade, wurden aber gerade ggf. schon Buchungssätze erzeugt! "Wie im Leben")
                    if (!copyTextWorkItem.Success)
                    {
                        // A text failure does not stop the cost-centre copy. If both fail, Error
                        // ends up holding the cost-centre message.
                        Success = false;
                        Error = copyTextWorkItem.Error;
                    }
                }

                // Sources below version 2 have no cost centres to carry over.
                if (toolversion < 2m) return;

                // Initialisieren des Workitems für Kostenstellen (erst ab 2.xx)
                using (var copyKostenstellenWorkItem = WorkItems.AddNew<CopyKostenstellenWorkItem>())
                {
                    // Parameter übergeben
                    copyKostenstellenWorkItem.ContextSource = ContextQuelle;
                    copyKostenstellenWorkItem.ContextTarget = ContextTarget;
                    // Kopieren
                    copyKostenstellenWorkItem.Run();
                    // Fehlernachverarbeitung (schade, wurden aber gerade ggf. schon Buchungssätze erzeugt! "Wie im Leben")
                    if (!copyKostenstellenWorkItem.Success)
                    {
                        Success = false;
                        Error = copyKostenstellenWorkItem.Error;
                    }
                }
                
            }

        }

        /// <summary>
        /// Zählprotokolle übertragen
        /// </summary>
        private void CopyZaehlprotokoll()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // A failure is recorded, but CopyDaten still goes on to copy the bookings.
                using (var copyZaehlWorkItem = WorkItems.AddNew<CopyZaehlWorkItem>())
                {
                    // Parameter übergeben
                    copyZaehlWorkItem.ContextSource = ContextQuelle;
                    copyZaehlWorkItem.ContextTarget = ContextTarget;
                    // Kopieren
                    copyZaehlWorkItem.Run();
                    if (!copyZaehlWorkItem.Success)
                    {
                        Success = false;
                        Error = copyZaehlWorkItem.Error;
                    }
                }
            }
        }
        #endregion

        #region Utilities

        //Hole die Einstellungen der bestehenden Mappe (Sortierung)
        private bool UebernahmeEinstellungen()
        {
            // Returns true whenever ReadSortSettings comes back normally, so the check in DoWork
            // stops the run only through an exception.
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                //Sortierung holen
                ReadSortSettings(ContextQuelle);
                return true;
            }
        }

        #endregion

    }
}
