using System;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Stammdaten des Mandanten einer Erfassung. Der Typ bestimmt die Art der Erfassung: Kasse oder
    /// Ware (Rechnungsein- und -ausgang), jeweils GoBD-konform (Kassenbuch, Warenbuch) oder als
    /// Vorerfassung.
    /// </summary>
    public class Stammdaten {
        private AnlageTyp typ;

        /// <summary>
        /// Leere Stammdaten für die Neuanlage; der Typ wird im Assistenten gewählt.
        /// </summary>
        public Stammdaten() {
            IsDFLVersion = true;
        }

        /// <summary>
        /// Stammdaten aus den Einstellungen einer Arbeitsmappe.
        /// </summary>
        public Stammdaten(WorkbookSettings settings) {
            Berater = (int?)settings.BNR;
            Mandant = (int?)settings.MNR;
            Name = settings.MName;
            Konto = settings.KtoNummer;
            KtoLaenge = settings.KtoLaenge;
            Verrechnungskonto = settings.VerrechnungsKonto ? settings.KtoVerrechnung : null;
            Saldo = settings.KtoSaldoStart;
            Waehrung = settings.EingabeWaehrung;
            WjBeginn = settings.WJBeginn;
            WjEnde = settings.WJEnde;
            Land = settings.ToolCountry == "AT" ? LandEnum.Oesterreich : LandEnum.Deutschland;
            Eingang = settings.WarenEingang;
            bool gobd = settings.ToolGuid == KasseConstants.ToolKasseGuid || settings.ToolGuid == KasseConstants.ToolWareGuid || settings.ToolGuid == KasseConstants.ToolBerichtGuid;
            Typ = settings.ToolKasse ? (gobd ? AnlageTyp.Kasse : AnlageTyp.EinnahmenAusgaben) : (gobd ? AnlageTyp.Ware : AnlageTyp.Rechnung);
            ApplySettings(settings);
        }

        /// <summary>
        /// Raised when the Typ changes, i.e. when the kind of book (Kasse or Ware) may have changed.
        /// </summary>
        public event EventHandler AnlagenTypChanged;

        public int? Berater { get; set; }
        public int? Mandant { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Kassenkonto (Kasse) or account of the book.
        /// </summary>
        public int? Konto { get; set; }
        public int? KtoLaenge { get; set; }
        public int? Verrechnungskonto { get; set; }
        public decimal? Saldo { get; set; }
        public string Waehrung { get; set; }
        public DateTime? WjBeginn { get; set; }
        public DateTime? WjEnde { get; set; }
        public LandEnum Land { get; set; }
        /// <summary>
        /// Wareneingang (true) or Warenausgang (false); not used for a Kasse.
        /// </summary>
        public bool? Eingang { get; set; }

        public AnlageTyp Typ {
            get { return typ; }
            set {
                if (typ == value) {
                    return;
                }
                typ = value;
                AnlagenTypChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsKasse {
            get { return Typ == AnlageTyp.Kasse || Typ == AnlageTyp.EinnahmenAusgaben || Typ == AnlageTyp.Kassenerfassung; }
        }

        /// <summary>
        /// GoBD-konforme Erfassung (Kassenbuch, Warenbuch): gesperrte Zeilen, Splitspalte und Bericht
        /// als PDF/A nach dem Export.
        /// </summary>
        public bool SupportGoBd {
            get { return Typ == AnlageTyp.Kasse || Typ == AnlageTyp.Ware; }
        }

        public bool IsKassenbuch {
            get { return IsKasse && SupportGoBd; }
        }

        public bool IsWarenbuch {
            get { return !IsKasse && SupportGoBd; }
        }

        public bool IsWareneingang {
            get { return !IsKasse && Eingang == true; }
        }

        /// <summary>
        /// The workbook was made by the current tool (ToolStand from KasseConstants.ToolDllVersion on).
        /// </summary>
        public bool IsDFLVersion { get; private set; }

        /// <summary>
        /// Name der Erfassungsvariante, wie sie dem Anwender angezeigt wird.
        /// </summary>
        public string ErfassungsText {
            get {
                if (IsKasse) {
                    return SupportGoBd ? "Kasse erfassen" : "Einnahmen / Ausgaben vorerfassen";
                }
                if (SupportGoBd) {
                    return IsWareneingang ? "Wareneingang erfassen" : "Warenausgang erfassen";
                }
                return IsWareneingang ? "Rechnungseingang vorerfassen" : "Rechnungsausgang vorerfassen";
            }
        }

        /// <summary>
        /// Takes over the tool version of the workbook the master data are used for, e.g. the new
        /// workbook of a Datenübernahme from an older one.
        /// </summary>
        public void ApplySettings(WorkbookSettings settings) {
            IsDFLVersion = settings.ToolStand >= KasseConstants.ToolDllVersion;
        }

        /// <summary>
        /// Switches between the GoBD-konforme book and the Vorerfassung of the same kind (Kasse or Ware).
        /// </summary>
        public void SetGobd(bool gobd) {
            Typ = IsKasse ? (gobd ? AnlageTyp.Kasse : AnlageTyp.EinnahmenAusgaben) : (gobd ? AnlageTyp.Ware : AnlageTyp.Rechnung);
        }
    }
}
