/*
 * Backs the display settings page with boolean properties that read and write flags on a
 * WorkbookSettings object. Each write also sets the State entry "DirtyColumns" to true. Two of the
 * flags read as true whenever the settings' ToolGuid matches one of three fixed IDs, whatever is
 * stored. Label texts and an enable flag derive from the settings' ToolKasse and ToolStand values.
 * A missing settings object makes the flags read false and drops writes.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [UsedImplicitly]
    public sealed class EinstellungenAnzeigeController : Controller
    {
        [State("EinstellungenSettings")]
        [UsedImplicitly]
        public WorkbookSettings EinstellungenSettings { get; set; }

        [UsedImplicitly]
        public bool LfdNummerReal
        {
            get
            {
                // The && short-circuits, so SupportsGobd, which reads the settings without a null
                // check, runs only when settings exist. Example: with a matching ToolGuid and
                // SpalteLfdNrReal false, this still returns true. Unchecking the box therefore
                // stores false but reads back true.
                return ((EinstellungenSettings != null) && ((SupportsGobd || EinstellungenSettings.SpalteLfdNrReal)));
            }

            set
            {
                if (EinstellungenSettings == null)
                {
                    return;
                }

                EinstellungenSettings.SpalteLfdNrReal = value;
                if (this.State != null)
                {
                    // The entry is only ever set to true in this class, never cleared. If State is
                    // null, only the settings object changes.
                    this.State["DirtyColumns"] = true;
                }
            }
        }

        [UsedImplicitly]
        public bool ShowDateOnStatus
        {
            get
            {
                // Same rule as LfdNummerReal: a matching ToolGuid forces true over the stored
                // ShowDateOnStatus.
                return ((EinstellungenSettings != null) && ((SupportsGobd || EinstellungenSettings.ShowDateOnStatus)));
            }

            set
            {
                if (EinstellungenSettings == null)
                {
                    return;
                }

                EinstellungenSettings.ShowDateOnStatus = value;
                if (this.State != null)
                {
                    this.State["DirtyColumns"] = true;
                }
            }
        }

        [UsedImplicitly]
        public bool BestandImmerZeigen
        {
            get
            {
                // Unlike the two flags above, this one reflects only the stored value.
                return ((EinstellungenSettings != null) && (EinstellungenSettings.BestandImmerZeigen));
            }

            set
            {
                if (EinstellungenSettings == null)
                {
                    return;
                }

                EinstellungenSettings.BestandImmerZeigen = value;
                if (this.State != null)
                {
                    this.State["DirtyColumns"] = true;
                }
            }
        }

        [UsedImplicitly]
        public bool ShowEinAusOnSaldo
        {
            get
            {
                return EinstellungenSettings?.ShowEinAusOnSaldo ?? false;
            }
            set
            {
                if (EinstellungenSettings == null)
                {
                    return;
                }

                EinstellungenSettings.ShowEinAusOnSaldo = value;
                if (this.State != null)
                {
                    this.State["DirtyColumns"] = true;
                }
            }
        }

        [UsedImplicitly]
        public string BuchenAnzeigeShText
        {
            get
            {
                // Picks the wording by IsKasse: true uses Einnahmen/Ausgaben, false uses
                // Rechnung/Gutschrift.
                return IsKasse
                    ? "Im Dialog \"Buchungsvorschläge erfassen...\" S/H anstelle von Einnahmen/Ausgaben anzeigen"
                    : "Im Dialog \"Buchungsvorschläge erfassen...\" S/H anstelle von Rechnung/Gutschrift anzeigen";
            }
        }

        [UsedImplicitly]
        public string ShowEinAusOnSaldoText
        {
            get
            {
                return IsKasse
                    ? "Monatssaldo getrennt nach Einnahmen/Ausgaben anzeigen"
                    : "Monatssaldo getrennt nach Rechnung/Gutschrift anzeigen";
            }
        }

        [UsedImplicitly]
        private bool SupportsGobd
        {
            get
            {
                // This is a plain ordinal string comparison, so the same GUID in lower case or
                // wrapped in braces does not match.
                return ((EinstellungenSettings.ToolGuid == "2DF62115-D965-4F88-A8C6-F4B166B723BB") ||
                        (EinstellungenSettings.ToolGuid == "2E00BCB6-DEE2-45A7-8E5C-EB2D5E3E45A6") ||
                        (EinstellungenSettings.ToolGuid == "1FCA3A7E-2BBA-49BE-825C-0EC648DF081C"));
            }
        }

        [UsedImplicitly]
        public bool NotSupportsGobd
        {
            get
            {
                // Requires EinstellungenSettings to be set, since SupportsGobd dereferences it.
                return (!SupportsGobd);
            }
        }


        [UsedImplicitly]
        private bool IsKasse
        {
            get
            {
                return EinstellungenSettings.ToolKasse;
            }
        }

        [UsedImplicitly]
        public bool BuchenAnzeigeShEnabled
        {
            get
            {
                // With no settings, the ?. yields null, and a lifted comparison with null is
                // false. A ToolStand of 22 or more gives true.
                var toolStand = EinstellungenSettings?.ToolStand;
                return toolStand >= 22;
            }
        }
    }
}
