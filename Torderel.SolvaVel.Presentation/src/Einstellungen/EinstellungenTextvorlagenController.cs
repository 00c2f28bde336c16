/*
 * Exposes the text-template settings of a WorkbookSettings object as bindable properties,
 * translating between the stored values and what the view shows. Every getter reads through
 * EinstellungenSettings and falls back to false or a default when it is null. Every setter writes
 * only when it is set, so the object must be assigned before edits take effect. The modifier and
 * key setters store short codes and raise change notification for the combined TextSchnellzugriff
 * label. The two auto-insert toggles also re-raise the enabled flags derived from them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Presentation.Einstellungen
{
    [UsedImplicitly]
    public sealed class EinstellungenTextvorlagenController : Controller, INotifyPropertyChanged
    {
        /// <summary>
        /// Display labels for the modifier, which AccModifier maps to and from the stored codes "^"
        /// and "%".
        /// </summary>
        private const string Strg = "<STRG>";
        private const string Alt = "<ALT>";
        /// <summary>
        /// Fallback shown by AccKey when no key is stored.
        /// </summary>
        private const string DefaultKey = "F2";

        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [State("EinstellungenSettings")]
        [UsedImplicitly]
        public WorkbookSettings EinstellungenSettings { get; set; }

        [UsedImplicitly]
        public bool Overwrite
        {
            get { return EinstellungenSettings != null && EinstellungenSettings.OverwriteFields; }
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.OverwriteFields = value;
            }
        }

        [UsedImplicitly]
        public bool NopOnLocked
        {
            // The settings flags from here on are nullable and read as false when unset, through
            // GetValueOrDefault.
            get { return EinstellungenSettings != null && EinstellungenSettings.NopOnLocked.GetValueOrDefault();}
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.NopOnLocked= value;
            }
        }

        [UsedImplicitly]
        public bool NoOverwriteWithEmpty
        {
            get { return EinstellungenSettings != null && EinstellungenSettings.NoOverwriteWithEmpty.GetValueOrDefault(); }
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.NoOverwriteWithEmpty = value;
            }
        }

        [UsedImplicitly]
        public bool AutoTextInsert
        {
            get { return EinstellungenSettings != null && EinstellungenSettings.AutoTextInsert.GetValueOrDefault(); }
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.AutoTextInsert = value;
                // AutoTextInsert feeds both enabled flags below, so they are re-raised with it;
                // notification fires even when the settings are null and nothing was stored.
                OnPropertyChanged(nameof(AutoTextInsert));
                OnPropertyChanged(nameof(AutoTextInsertSingleEnabled));
                OnPropertyChanged(nameof(AutoTextInsertAlwaysEnabled));
            }
        }

        [UsedImplicitly]
        public bool AutoKontoInsert
        {
            get { return EinstellungenSettings != null && EinstellungenSettings.AutoKontoInsert.GetValueOrDefault(); }
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.AutoKontoInsert = value;
                OnPropertyChanged(nameof(AutoKontoInsert));
                // AutoKontoInsert only affects AutoTextInsertAlwaysEnabled, so the single-insert
                // flag is not re-raised here.
                OnPropertyChanged(nameof(AutoTextInsertAlwaysEnabled));
            }
        }

        [UsedImplicitly]
        public bool AutoTextInsertSingle
        {
            get { return EinstellungenSettings != null && EinstellungenSettings.AutoTextInsertSingle.GetValueOrDefault(); }
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.AutoTextInsertSingle = value;
            }
        }

        [UsedImplicitly]
        public bool AutoTextInsertAlways
        {
            get { return EinstellungenSettings != null && EinstellungenSettings.AutoTextInsertAlways.GetValueOrDefault(); }
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.AutoTextInsertAlways = value;
            }
        }

        [UsedImplicitly]
        public string AccModifier
        {
            // Only the stored code "^" reads as Strg; any other value, or missing settings, reads
            // as Alt. The setter likewise writes "^" for Strg and "%" for every other label.
            get { return EinstellungenSettings?.InsertTextKey1 == "^" ? Strg : Alt; }
            set
            {
                if (EinstellungenSettings != null) EinstellungenSettings.InsertTextKey1 = value == Strg ? "^" : "%";
                OnPropertyChanged(nameof(TextSchnellzugriff));
            }
        }


        [UsedImplicitly]
        public string AccKey
        {
            get
            {
                // The stored key is kept in braces, so "{F2}" reads as "F2"; DefaultKey is used
                // only when InsertTextKey2, or the settings, are null.
                string inputKey = EinstellungenSettings?.InsertTextKey2 != null ? EinstellungenSettings.InsertTextKey2.Replace("{", "").Replace("}", "") : DefaultKey;
                // Keys starting with F and longer than one character get angle brackets, others
                // become lower case: "F2" gives "<F2>", "X" gives "x", and a lone "F" has length
                // 1, so it gives "f".
                return inputKey.ToUpper().StartsWith("F") && inputKey.Length>1 ? $"<{inputKey}>" : inputKey.ToLower();
            }
            set
            {
                // Reverses the getter's formatting, so "<F5>" is stored as "{F5}" and "x" as
                // "{x}".
                if (EinstellungenSettings != null) EinstellungenSettings.InsertTextKey2 = "{" + value.Replace("<", "").Replace(">", "") + "}";
                OnPropertyChanged(nameof(TextSchnellzugriff));
            }
        }

        [UsedImplicitly]
        public bool AutoTextInsertSingleEnabled => EinstellungenSettings?.ToolStand >= 22 && AutoTextInsert;

        /// <summary>
        /// Enabled when either auto-insert option is on, again only from ToolStand 22.
        /// </summary>
        [UsedImplicitly]
        public bool AutoTextInsertAlwaysEnabled => EinstellungenSettings?.ToolStand >= 22 && (AutoTextInsert || AutoKontoInsert);

        [UsedImplicitly]
        public bool AutoTextInsertEnabled => EinstellungenSettings?.ToolStand >= 22;

        [UsedImplicitly]
        public bool NoOverwriteWithEmptyEnabled => EinstellungenSettings?.ToolStand >= 22;

        [UsedImplicitly]
        public string TextSchnellzugriff => $"{AccModifier}{(string.IsNullOrEmpty(AccModifier) ? "" : "+")}{AccKey}";
    }
}
