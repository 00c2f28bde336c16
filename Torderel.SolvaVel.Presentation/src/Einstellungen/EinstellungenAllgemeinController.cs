/*
 * Exposes the general settings page's values as bindable boolean properties. One value is held in
 * a field and copied into the controller's State under "LoadOnStartup"; the others read and write
 * a WorkbookSettings object directly. Each accessor tolerates a missing settings object by reading
 * false and ignoring writes.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [UsedImplicitly]
    public sealed class EinstellungenAllgemeinController : Controller
    {
        [State("EinstellungenSettings")]
        [UsedImplicitly]
        public WorkbookSettings EinstellungenSettings { get; set; }

        private bool loadOnStartup;

        [State("LoadOnStartup")]
        [UsedImplicitly]
        public bool LoadOnStartup
        {
            get
            {
                return this.loadOnStartup;
            }
            set
            {
                // Only a real change is written, so assigning the current value again leaves State
                // untouched. A change made while State is null stays in the field alone.
                if (this.loadOnStartup != value)
                {
                    this.loadOnStartup = value;

                    if (this.State != null)
                    {
                        this.State["LoadOnStartup"] = this.loadOnStartup;
                    }
                }
            }
        }

        [UsedImplicitly]
        public bool ShowCurrentMonth
        {
            get
            {
                // The ?. and ?? make a missing settings object read as unchecked instead of
                // throwing.
                return this.EinstellungenSettings?.ShowCurrentMonth ?? false;
            }
            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.ShowCurrentMonth = value;
                }
            }
        }

        [UsedImplicitly]
        public bool DirectChange
        {
            get
            {
                return this.EinstellungenSettings?.DirectChange ?? false;
            }
            set
            {
                if (this.EinstellungenSettings != null)
                {
                    this.EinstellungenSettings.DirectChange = value;
                }
            }
        }

        [UsedImplicitly]
        public bool DirectChangeEnabled
        {
            get
            {
                if (this.EinstellungenSettings == null)
                {
                    return false;
                }

                var toolStand = EinstellungenSettings.ToolStand;
                // Example: ToolStand 21 gives false, while 22 or more gives true.
                return toolStand >= 22;
            }
        }
    }
}
