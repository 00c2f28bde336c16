/*
 * Exposes a shared WorkbookSettings object as bindable properties for an input-settings page of
 * the options dialog. Most getters read false when the settings object is missing, and the guarded
 * setters then drop the value. Three contra-account options are gated by OptSpalteGegenkonto, and
 * the column-skip option is also gated by BUmitGegenKto, so a stored flag can read false while its
 * gate is closed. PropertyChanged is raised only by the BUmitGegenKto setter and on each dialog
 * page switch. Two text-length options form a pair over StandardTextLen, and two options are gated
 * by ToolStand levels 24 and 29.
 */
using Torderel.Framework.EventModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [UsedImplicitly()]
    public sealed class EinstellungenEingabeController : Controller, INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Filled from the state entry of this name. All properties read and write through this
        /// object rather than keeping copies.
        /// </summary>
        [State("EinstellungenSettings")]
        public WorkbookSettings EinstellungenSettings
        {
            get; set;
        }

        [UsedImplicitly()]
        public bool KeinTrennzeichen
        {
            get
            {
                // Reads false without settings, and the setter below then drops the value
                // silently.
                return EinstellungenSettings != null && EinstellungenSettings.TORDERELEingabe;
            }
            set
            {
                if (EinstellungenSettings != null)
                {
                    EinstellungenSettings.TORDERELEingabe = value;
                }
            }
        }

        [UsedImplicitly()]
        public bool AllowNullWerte
        {
            get
            {
                return EinstellungenSettings != null && EinstellungenSettings.AllowZeroValues;
            }
            set
            {
                if (EinstellungenSettings != null)
                {
                    EinstellungenSettings.AllowZeroValues = value;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode")]
        [UsedImplicitly()]
        public bool DatumMitMonat
        {
            get
            {
                if (EinstellungenSettings != null)
                {
                    // The stored flag is nullable, so an unset value reads as false, the default
                    // of bool.
                    return EinstellungenSettings.DatumMitMonat ?? default(bool);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (EinstellungenSettings != null)
                {
                    EinstellungenSettings.DatumMitMonat = value;
                }
            }
        }

        [UsedImplicitly()]
        public bool BUmitGegenKto
        {
            get
            {
                // A stored true still reads false while the contra-account column is off. For
                // example, BUmitGegenkonto true with OptSpalteGegenkonto false gives false, and
                // the stored flag is kept.
                return EinstellungenSettings != null && EinstellungenSettings.BUmitGegenkonto && BUmitGegenKtoEnabled;
            }
            set
            {
                if (EinstellungenSettings != null && BUmitGegenKtoEnabled)
                {
                    EinstellungenSettings.BUmitGegenkonto = value;
                }
                // Raised even when the write was skipped, so a bound box re-reads the value and
                // snaps back. SpaltenUeberspringenEnabled is announced too because it depends on
                // this property.
                OnPropertyChanged();
                OnPropertyChanged(nameof(SpaltenUeberspringenEnabled));
            }
        }

        [UsedImplicitly()]
        public bool BUerzwingtGegenKto
        {
            get
            {
                return EinstellungenSettings != null && EinstellungenSettings.BUErzwingtGegenkonto && BUerzwingtGegenKtoEnabled;
            }
            set
            {
                // Writes are ignored while the column is off, and unlike BUmitGegenKto no change
                // is announced here.
                if (EinstellungenSettings != null && BUerzwingtGegenKtoEnabled)
                {
                    EinstellungenSettings.BUErzwingtGegenkonto = value;
                }
            }
        }

        [UsedImplicitly()]
        public bool SpaltenUeberspringen
        {
            get
            {
                // True only when settings are present, the stored jump flag is set and
                // SpaltenUeberspringenEnabled is true, which itself needs the column on and
                // BUmitGegenKto true.
                return EinstellungenSettings != null && EinstellungenSettings.BUSpaltenSprung && SpaltenUeberspringenEnabled;
            }
            set
            {
                if (EinstellungenSettings != null && SpaltenUeberspringenEnabled)
                {
                    EinstellungenSettings.BUSpaltenSprung = value;
                }
            }
        }

        /// <summary>
        /// Like the value getters, these Enabled getters read false while EinstellungenSettings is
        /// missing.
        /// </summary>
        [UsedImplicitly()]
        public bool BUerzwingtGegenKtoEnabled
        {
            get
            {
                return EinstellungenSettings?.OptSpalteGegenkonto == true;
            }
        }

        [UsedImplicitly()]
        public bool BUmitGegenKtoEnabled
        {
            get
            {
                return EinstellungenSettings?.OptSpalteGegenkonto == true;
            }
        }

        [UsedImplicitly()]
        public bool SpaltenUeberspringenEnabled
        {
            get
            {
                // Example: with the column on but BUmitGegenKto false this gives false, so the
                // skip option stays disabled until contra-account entry is chosen.
                return EinstellungenSettings?.OptSpalteGegenkonto == true && BUmitGegenKto;
            }
        }

        [UsedImplicitly()]
        public bool DatumMitMonatEnabled
        {
            get
            {
                // A missing settings object makes the lifted comparison false. ToolStand 23 gives
                // false and 24 gives true.
                return EinstellungenSettings?.ToolStand >= 24;
            }
        }

        [UsedImplicitly()]
        public bool TextLenTorderelFormat
        {
            get
            {
                // Any stored length other than 210 counts as the Torderel format; the cast
                // truncates, so 210.7 also counts as the maximum.
                return EinstellungenSettings != null && TextLenTorderelFormatEnabled && (int)EinstellungenSettings.StandardTextLen != 210;
            }
            set
            {
                // Only a true value acts, writing 60, and a false value is ignored. Switching
                // happens by setting the other option of the pair to true.
                if (value == true)
                {
                    EinstellungenSettings.StandardTextLen = 60d;
                }
            }
        }

        [UsedImplicitly()]
        public bool TextLenTorderelFormatEnabled
        {
            get
            {
                return EinstellungenSettings?.ToolStand >= 29;
            }
        }

        [UsedImplicitly()]
        public bool TextLenMax
        {
            get
            {
                // As a plain negation this also reads true without settings or below ToolStand 29.
                // For example, ToolStand 28 makes the Torderel format false and so makes this
                // true.
                return !TextLenTorderelFormat;
            }
            set
            {
                if (value == true)
                {
                    EinstellungenSettings.StandardTextLen = 210d;
                }
            }
        }

        [UsedImplicitly()]
        public string TextLenMaxCaption
        {
            get
            {
                // The 210 in the caption matches the value written by the TextLenMax setter and
                // the value compared in TextLenTorderelFormat.
                return string.Format("Begrenzung auf {0} Zeichen (Wird bei einem Export unter Umständen passend gekürzt)",
                                     210.ToString());
            }
        }
        #endregion

        #region Event Subscriptions
        [EventSubscription("topic://Torderel.Framework.MicroParts.SettingsDialog.PageSwitching")]
        [UsedImplicitly()]
        public void OnSettingsPageSwitching(object sender, SettingsDialogPageSwitchingEventArgs e)
        {
            // Switching pages may have changed the contra-account column on another page, so the
            // states and values that depend on it are re-announced on every switch.
            OnPropertyChanged("BUerzwingtGegenKtoEnabled");
            OnPropertyChanged("BUmitGegenKtoEnabled");
            OnPropertyChanged("SpaltenUeberspringenEnabled");
            OnPropertyChanged("BUmitGegenKto");
            OnPropertyChanged("BUerzwingtGegenKto");
            OnPropertyChanged("SpaltenUeberspringen");
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Nothing is raised when there are no subscribers. When this is called with no
            // argument from a setter, the compiler fills in that property's name, such as
            // BUmitGegenKto.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
