using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    /// <summary>
    /// Controller fuer Einstellungen Export.
    /// </summary>
    [UsedImplicitly]
    public sealed class EinstellungenExportController : Controller,
                                                        INotifyPropertyChanged
    {
        private Buchungstext selectedBuchungstext;

        /// <summary>Initialisiert eine neue Instanz der <see cref="EinstellungenExportController"/> Klasse.</summary>
        public EinstellungenExportController()
        {
            // The order of this list is the order the entries appear in the combobox. Undefined is
            // deliberately not offered.
            Buchungstexte = new List<OutputBuchungstext> { new OutputBuchungstext(Buchungstext.WareArt),
                                                           new OutputBuchungstext(Buchungstext.NameOrt),
                                                           new OutputBuchungstext(Buchungstext.Beides) };
        }

        /// <summary>Ruft den Buchungstext ab oder legt diesen fest</summary>
        /// <value>Der Buchungstext, welcher beim Export vorausgewählt ist</value>
        [UsedImplicitly]
        public Buchungstext SelectedBuchungstext
        {
            get
            {
                // Lazily derives the selection from the stored flags the first time it is read.
                // Name/Ort wins over Waren-Art, and if neither flag is set the result is Beides.
                // Once a value other than Undefined is cached, later changes to
                // EinstellungenSettings are not picked up again.
                if (selectedBuchungstext == Buchungstext.None && this.EinstellungenSettings != null)
                {
                    if (this.EinstellungenSettings.TextNameOrt)
                    {
                        this.selectedBuchungstext = Buchungstext.NameOrt;
                    }
                    else if (EinstellungenSettings.TextWarenArt)
                    {
                        this.selectedBuchungstext = Buchungstext.WareArt;
                    }
                    else
                    {
                        this.selectedBuchungstext = Buchungstext.Beides;
                    }
                }
                return this.selectedBuchungstext;
            }

            set
            {
                // Setting the same value returns early, so the settings flags are left untouched
                // and no notification is raised.
                if (value == this.selectedBuchungstext)
                {
                    return;
                }
                this.selectedBuchungstext = value;
                // Exactly one of the three flags ends up true, so the getter's derivation stays
                // consistent with the stored settings.
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.TextWarenArt = value == Buchungstext.WareArt;
                    this.EinstellungenSettings.TextNameOrt = value == Buchungstext.NameOrt;
                    this.EinstellungenSettings.TextBeide = value == Buchungstext.Beides;
                }
                // NameOrtZuerstEnabled depends on the selection, so the bound control has to be
                // told to re-evaluate it. No notification is raised for SelectedBuchungstext
                // itself.
                this.OnPropertyChanged(nameof(NameOrtZuerstEnabled));
            }
        }

        /// <summary>Gets the buchungstexte.</summary>
        /// <value>The buchungstexte.</value>
        [UsedImplicitly]
        public List<OutputBuchungstext> Buchungstexte { get; }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #region Single Settings

        /// <summary>
        /// The State attribute names the settings object that the state model supplies. Every other
        /// property here reads from or writes to it.
        /// </summary>
        [UsedImplicitly]
        [State(nameof(EinstellungenSettings))]
        public WorkbookSettings EinstellungenSettings { get; set; }

        /// <summary>Gets or sets the berater.</summary>
        /// <value>The berater.</value>
        [UsedImplicitly]
        [DisplayName("Beraternummer")]
        public int? Berater
        {
            // A missing BNR is shown as 0 rather than empty.
            get => (int?)this.EinstellungenSettings?.BNR ?? 0;

            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.BNR = value;
                }
            }
        }

        /// <summary>Gets or sets the mandant.</summary>
        /// <value>The mandant.</value>
        [UsedImplicitly]
        [DisplayName("Mandantennummer")]
        public int? Mandant
        {
            // A missing MNR is shown as 0, the same way as Berater.
            get => (int?)this.EinstellungenSettings.MNR ?? 0;

            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.MNR = value;
                }
            }
        }

        /// <summary>Gets or sets the kto laenge.</summary>
        /// <value>The kto laenge.</value>
        [UsedImplicitly]
        [DisplayName("Sachkontennummernlänge")]
        public int? KtoLaenge
        {
            // Unlike Berater and Mandant, null is passed through here, so the field can show as
            // empty.
            get => EinstellungenSettings.KtoLaenge;
            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.KtoLaenge = value;
                }
            }
        }

        /// <summary>Gets or sets the kto verrechnung.</summary>
        /// <value>The kto verrechnung.</value>
        [UsedImplicitly]
        [DisplayName("Verrechnungskonto")]
        public int? KtoVerrechnung
        {
            get => EinstellungenSettings.KtoVerrechnung;
            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.KtoVerrechnung = value;
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether [expand datum].</summary>
        /// <value><c>true</c> if [expand datum]; otherwise, <c>false</c>.</value>
        [UsedImplicitly]
        public bool ExpandDatum
        {
            get => this.EinstellungenSettings?.DatumExpandieren == true;

            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.DatumExpandieren = value;
                }
            }
        }

        /// <summary>Gets or sets the vorlauf nicht sortieren.</summary>
        /// <value>The vorlauf nicht sortieren.</value>
        [UsedImplicitly]
        public bool VorlaufNichtSortieren
        {
            get => this.EinstellungenSettings?.VorlaufNichtSortieren == true;

            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.VorlaufNichtSortieren = value;
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether [name ort zuerst].</summary>
        /// <value><c>true</c> if [name ort zuerst]; otherwise, <c>false</c>.</value>
        [UsedImplicitly]
        public bool NameOrtZuerst
        {
            // This only reports true when the settings are not for the Kasse tool and the stored
            // flag is explicitly true. A stored null counts as false.
            get => this.NotIsKasse && this.EinstellungenSettings.NameOrtZuerst == true;

            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.NameOrtZuerst = value;
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether [kost als stück].</summary>
        /// <value><c>true</c> if [kost als stück]; otherwise, <c>false</c>.</value>
        [UsedImplicitly]
        public bool KostAsStueck
        {
            // The stored value only takes effect when ToolStand is at least 37. Below that, or
            // when ToolStand or the settings are null, this reads false even if KostAlsStueck is
            // true.
            get => this.EinstellungenSettings?.ToolStand >= 37 == true
                           && this.EinstellungenSettings.KostAlsStueck.GetValueOrDefault();

            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.KostAlsStueck = value;
                }
            }
        }

        /// <summary>Gets a value indicating whether [not is kasse].</summary>
        /// <value><c>true</c> if [not is kasse]; otherwise, <c>false</c>.</value>
        [UsedImplicitly]
        public bool NotIsKasse => this.EinstellungenSettings?.ToolKasse == false;

        /// <summary>Gets a value indicating whether [name ort zuerst enabled].</summary>
        /// <value><c>true</c> if [name ort zuerst enabled]; otherwise, <c>false</c>.</value>
        [UsedImplicitly]
        public bool NameOrtZuerstEnabled => this.SelectedBuchungstext == Buchungstext.Beides;

        /// <summary>Gets a value indicating whether [kost als stück enabled].</summary>
        /// <value><c>true</c> if [kost als stück enabled]; otherwise, <c>false</c>.</value>
        [UsedImplicitly]
        public bool KostAsStueckEnabled => this.EinstellungenSettings.ToolStand >= 37;

        #endregion
    }

    /// <summary>Klasse für die Anzeige eines Exporttextes im Combobox </summary>
    public sealed class OutputBuchungstext
    {
        internal OutputBuchungstext(Buchungstext target) => this.Target = target;

        /// <summary>Gets or sets the target.</summary>
        /// <value>The target.</value>
        [UsedImplicitly]
        public Buchungstext Target { get; set; }

        /// <summary>Gets the text.</summary>
        /// <value>The text.</value>
        [UsedImplicitly]
        public string Text
        {
            get
            {
                switch (this.Target)
                {
                    case Buchungstext.WareArt: return "Spalte Waren-Art als Buchungstext übernehmen";
                    case Buchungstext.NameOrt: return "Spalte Name/Ort als Buchungstext übernehmen";
                    // Beides, and also Undefined, fall through to the combined text.
                    default:
                        return "Spalte Waren-Art und Name/Ort als Buchungstext übernehmen";
                }
            }
        }
    }
}
