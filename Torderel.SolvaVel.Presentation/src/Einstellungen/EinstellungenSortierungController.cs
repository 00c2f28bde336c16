/*
 * Exposes the sorting options of a settings dialog as bindable properties. These are the chosen
 * column's SortSetting from the shared SortSettings list, and flags read from WorkbookSettings and
 * the chosen SortSetting. The three State-attributed properties are tied to named State entries.
 * Each setter that changes something writes through to the settings objects and, once State
 * exists, sets State["DirtyColumns"] to true. The two Enabled properties decide whether each flag
 * can take effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [UsedImplicitly]
    public sealed class EinstellungenSortierungController : Controller
    {
        [State("EinstellungenSettings"), UsedImplicitly]
        public WorkbookSettings EinstellungenSettings { get; set; }

        [State("SortSettings"), UsedImplicitly]
        public SortSettings SortSettings { get; set; }

        SortSetting sortSetting;

        [State("SortSetting"), UsedImplicitly, DisplayName("Sortieren nach Spalte:")]
        public SortSetting SortSetting
        {
            get
            {
                return sortSetting;
            }
            set
            {
                // If the same reference is assigned again, nothing is stored and DirtyColumns is
                // left untouched.
                if (sortSetting == value)
                {
                    return;
                }

                sortSetting = value;

                // Without State the field still changes, but nothing is published to the state
                // entries.
                if (State == null)
                {
                    return;
                }

                State["SortSetting"] = sortSetting;
                State["DirtyColumns"] = true;
            }
        }

        [UsedImplicitly, DisplayName("Name")]
        public List<SortSetting> SortSettingList => SortSettings.List;

        [UsedImplicitly]
        public bool SortAllPages
        {
            get
            {
                if (EinstellungenSettings == null)
                {
                    return false;
                }

                // A SortAllPages value of null in the settings reads as false.
                return EinstellungenSettings.SortAllPages ?? false;
            }
            set
            {
                if (EinstellungenSettings == null)
                {
                    return;
                }

                EinstellungenSettings.SortAllPages = value;

                if (State == null)
                {
                    return;
                }

                State["DirtyColumns"] = true; 
            }
        }

        [UsedImplicitly]
        public bool SortTextAsNumber
        {
            get
            {
                // True only when the chosen setting has AlphaNum 1 and DataOption 1; a null
                // SortSetting gives false.
                return SortTextAsNumberEnabled && SortSetting?.DataOption == 1;
            }
            set
            {
                // A disabled option leaves DataOption unchanged, yet DirtyColumns is still set
                // below.
                if (SortTextAsNumberEnabled)
                {
                    SortSetting.DataOption = value ? 1 : 0;
                }

                if (State == null)
                {
                    return;
                }

                State["DirtyColumns"] = true; 
            }
        }

        [UsedImplicitly]
        public bool SortTextAsNumberEnabled => SortSetting?.AlphaNum == 1;

        [UsedImplicitly]
        public bool SortAllPagesEnabled
        {
            get
            {
                var toolStand = EinstellungenSettings.ToolStand;

                const Int32 minVersion = 22;

                // A null ToolStand makes this comparison false and is then caught by the null
                // check below; for example 21 gives false, and 22 or higher gives true.
                if (toolStand < minVersion)
                {
                    return false;
                }

                return toolStand != null;
            }
        }
    }
}
