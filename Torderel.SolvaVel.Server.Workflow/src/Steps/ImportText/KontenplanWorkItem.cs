/*
 * Looks up the accounting client records for a consultant and client number, lets the user pick
 * one when several exist, and then reads that client's chart of accounts and/or business partners
 * into DataTables. DoWork fetches the candidates through IRechnungswesenService. When WjBeginn is
 * given it narrows them to that fiscal-year start, and it publishes the list under the RwListe
 * state key. AfterWork takes the only candidate or shows RwBrowsingView, whose choice arrives
 * through OnResult on the RwResult state, and then queries the service with the fiscal-year dates
 * and the account bounds from GetKonto. DoWork must run before AfterWork, which reads the list
 * DoWork fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;

namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText {
    
    internal sealed class KontenplanWorkItem : ProgressServerWorkflowWorkItem {
        private RechnungswesenResult consultantClient;
        private List<RechnungswesenResult> listeConsultantClientDatenpfad;
        private IRechnungswesenService rechnungswesenService;
        /// <summary>
        /// Set together with Result when the selection view leaves no client chosen.
        /// </summary>
        public bool CancelUser;
        public int Berater {
            private get;
            set;
        }
        /// <summary>
        /// The setter ignores null, so a null value or a value that is not a RechnungswesenResult
        /// coming from OnResult keeps the earlier selection.
        /// </summary>
        public RechnungswesenResult ConsultantClient {
            get {
                return consultantClient;
            }
            set {
                if(value == null) {
                    return;
                }
                consultantClient = value;
            }
        }
        public string Error { get; set; }
        public DataTable Kontenplan { get; set; }
        public int Mandant { get; set; }
        public bool Result { get; set; }
        public DateTime? WjBeginn { get; set; }
        public int KontoVon { get; set; }
        public int KontoBis { get; set; }
        public int KontenlaengenErweiterung { get; set; }
        public bool ReadKontenplan { get; set; }
        public bool ReadGeschaeftsparnter { get; set; }
        public DataTable Geschaeftspartner { get; set; }

        [StateChanged("RwResult", ThreadOption.UserInterface), UsedImplicitly]
        public void OnResult(object sender, StateChangedEventArgs args)
        {
            ConsultantClient = args.NewValue as RechnungswesenResult;
            Result = true;
        }

        protected override void AfterWork()
        {
            // A failed lookup in DoWork sets Error, and returning here avoids choosing from an
            // empty list.
            if (!string.IsNullOrEmpty(Error)) {
                return;
            }
            if(listeConsultantClientDatenpfad.Count == 1) {
                ConsultantClient = listeConsultantClientDatenpfad[0];
            } else {
                CheckPresentation();
                Items.AddNew<DialogHelper>().ShowSmartPart("Torderel.SolvaVel.Presentation.RwBrowsingView");
                // Still null after the view means nothing was chosen, so the run is marked
                // finished and cancelled by the user.
                if(ConsultantClient == null) {
                    Result = true;
                    CancelUser = true;
                }
            }
            if(ConsultantClient != null && rechnungswesenService != null) {
                // Both fiscal-year dates become yyyyMMdd integers; for example, 1 Jan 2024 gives
                // 2024*10000 + 1*100 + 1 = 20240101.
                Int32 intVon = Convert.ToInt32(ConsultantClient.WjBeginn.Year) * 10000 +
                               Convert.ToInt32(ConsultantClient.WjBeginn.Month) * 100 +
                               Convert.ToInt32(ConsultantClient.WjBeginn.Day);
                Int32 intBis = Convert.ToInt32(ConsultantClient.WjEnde.ToString("yyyyMMdd"));

                if(ReadKontenplan) {
                    // For ledger accounts the lower bound is padded with zeros, and the upper
                    // bound is clamped to the account length and then padded with nines.
                    var von = GetKonto(KontoVon, ConsultantClient.Sachkontenlaenge, true, true);
                    var bis = GetKonto(KontoBis, ConsultantClient.Sachkontenlaenge, false, true);

                    Kontenplan = rechnungswesenService.GetKontenplan(
                        ConsultantClient.Berater, ConsultantClient.Mandant,
                        ConsultantClient.Datenpfad, intVon, von, bis, intBis, this);
                }

                if(ReadGeschaeftsparnter) { 
                    // Partner bounds are not clamped from above, but the lower bound is raised
                    // past the largest ledger account of that length.
                    var von = GetKonto(KontoVon, ConsultantClient.Sachkontenlaenge, true, false);
                    var bis = GetKonto(KontoBis, ConsultantClient.Sachkontenlaenge, false, false);

                    Geschaeftspartner = rechnungswesenService.GetGeschaeftspartner(
                        ConsultantClient.Berater, ConsultantClient.Mandant,
                        ConsultantClient.Datenpfad, intVon, von, bis, this);
                }
                Result = true;
            }
        }

        private void CheckPresentation()
        {
            var presentationManager = Services.Get<IPresentationManager>();
            if (presentationManager.GetPresentation("Kasse.CurrentProcessingYear", this) == null) {
                presentationManager.AddNewPresentation("Kasse.CurrentProcessingYear", this).Text = "Aktuelles Bearbeitungsjahr";
            }
            if (presentationManager.GetPresentation("Kasse.Last3ProcessingYears", this) == null) {
                presentationManager.AddNewPresentation("Kasse.Last3ProcessingYears", this).Text = "Letzten drei Bearbeitungsjahre";
            }
            if (presentationManager.GetPresentation("Kasse.CurrentCalendarYear", this) == null) {
                presentationManager.AddNewPresentation("Kasse.CurrentCalendarYear", this).Text = "Aktuelles Kalenderjahr";
            }
            if (presentationManager.GetPresentation("Kasse.AllYears", this) == null) {
                presentationManager.AddNewPresentation("Kasse.AllYears", this).Text = "Alle Jahre";
            }
            if (presentationManager.GetPresentation("Kasse.Filter", this) == null) {
                presentationManager.AddNewPresentation("Kasse.Filter", this);
            }
        }

        
        /// <summary>
        /// Widens an account bound by appending 8 minus the ledger-account length digits: zeros for
        /// a lower bound, nines for an upper bound. Examples with length 4: a ledger upper bound of
        /// 12000 is clamped to 9999 and becomes 99999999; a ledger lower bound of 1000 becomes
        /// 10000000; a partner lower bound of 0 is raised to 10000 and becomes 100000000. With
        /// length 8 the bound is returned unchanged. The width is also stored in
        /// KontenlaengenErweiterung.
        /// </summary>
        private int GetKonto(int konto, short consultantClientSachkontenlaenge, bool von, bool sachkonto)
        {
            KontenlaengenErweiterung = 8 - consultantClientSachkontenlaenge;
            if (KontenlaengenErweiterung == 0) {
                return konto;
            }
            if(sachkonto && !von) {
                int max = Int32.Parse("".PadLeft(consultantClientSachkontenlaenge, '9'));
                if(konto > max) {
                    konto = max;
                }
            }
            if(!sachkonto && von) {
                int max = Int32.Parse("".PadLeft(consultantClientSachkontenlaenge, '9')) + 1;
                if (max > konto) {
                    konto = max;
                }
            }
            var entry = "".PadLeft(KontenlaengenErweiterung, von ? '0' : '9');
            return Int32.Parse(konto + entry);
        }

        protected override bool BeforeWork()
        {
            SetCaption("Zugriff auf Rechnungswesen");
            return true;
        }
        
        protected override void DoWork()
        {
            rechnungswesenService = Services.Get<IRechnungswesenService>();
            // ToList fixes the service result as a list, so Count, indexing and FindAll all work
            // on the same items.
            listeConsultantClientDatenpfad = rechnungswesenService.ReadRechnungswesenResult(Berater, Mandant, this).ToList();
            if(listeConsultantClientDatenpfad.Count == 0) {
                Error = "Mandant konnte nicht gefunden werden.";
                Result = false;
                return;
            }
            // A matching fiscal year narrows the list and publishes it already; without a match,
            // the full list is published below.
            if(WjBeginn.HasValue && GetConsultantClientsYear()) {
                return;
            }
            State["RwListe"] = listeConsultantClientDatenpfad;
        }

        protected override void OnRunCompletedAsync()
        {
         
        }

        private bool GetConsultantClientsYear()
        {
            // Keeps only candidates whose fiscal-year start equals WjBeginn exactly, time of day
            // included.
            List<RechnungswesenResult> list = listeConsultantClientDatenpfad.FindAll(item => item.WjBeginn == WjBeginn);
            if(list.Count > 0) {
                State["RwListe"] = list;
                listeConsultantClientDatenpfad = list;
                return true;
            }
            return false;
        }
    }
}
