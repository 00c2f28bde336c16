// Part of the replacement of the application framework Torderel.Framework: the extender providers of the views (presentation keys, field markers).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torderel.Framework.PresentationModel;

namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    /// <summary>Gives controls the text and image of a presentation key once OwnerWorkItem is known.</summary>
    [ProvideProperty("PresentationKey", typeof(Control))]
    public class PresentationProvider : Component, IExtenderProvider, ISupportInitialize
    {
        private readonly Dictionary<Control, Entry> entries = new Dictionary<Control, Entry>();
        private UIWorkItem ownerWorkItem;

        public PresentationProvider()
        {
        }

        public PresentationProvider(IContainer container)
        {
            container?.Add(this);
        }

        public UIWorkItem OwnerWorkItem
        {
            get => ownerWorkItem;
            set
            {
                ownerWorkItem = value;
                Apply();
            }
        }

        public bool CanExtend(object extendee) => extendee is Control;

        public string GetPresentationKey(Control control) => entries.TryGetValue(control, out var entry) ? entry.Key : null;

        public void SetPresentationKey(Control control, string key) => EntryOf(control).Key = key;

        public void SetUseImage(Control control, bool useImage) => EntryOf(control).UseImage = useImage;

        public void SetUseText(Control control, bool useText) => EntryOf(control).UseText = useText;

        public void BeginInit()
        {
        }

        public void EndInit() => Apply();

        private Entry EntryOf(Control control)
        {
            if (!entries.TryGetValue(control, out var entry))
                entries[control] = entry = new Entry();
            return entry;
        }

        private void Apply()
        {
            if (ownerWorkItem == null)
                return;
            foreach (var pair in entries)
            {
                if (string.IsNullOrEmpty(pair.Value.Key))
                    continue;
                if (pair.Value.UseText)
                {
                    var text = Presentations.Text(ownerWorkItem, pair.Value.Key);
                    if (text != null)
                        pair.Key.Text = text;
                }
                if (pair.Value.UseImage && pair.Key is ButtonBase button)
                {
                    var image = Presentations.Image(ownerWorkItem, pair.Value.Key);
                    if (image != null)
                        button.Image = image;
                }
            }
        }

        private sealed class Entry
        {
            public string Key;
            public bool UseImage = true;
            public bool UseText = true;
        }
    }

    /// <summary>Keeps the marks of input fields: mandatory fields and notes.</summary>
    [ProvideProperty("Mandatory", typeof(Control))]
    public class MarkerProvider : Component, IExtenderProvider, ISupportInitialize
    {
        private readonly HashSet<Control> mandatory = new HashSet<Control>();
        private readonly Dictionary<Control, string> notes = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> noteLinks = new Dictionary<Control, string>();

        public Color LegacyFieldColor { get; set; }

        public Color NoteFieldColor { get; set; }

        public bool CanExtend(object extendee) => extendee is Control;

        public bool GetMandatory(Control control) => mandatory.Contains(control);

        public void SetMandatory(Control control, bool value)
        {
            if (value)
                mandatory.Add(control);
            else
                mandatory.Remove(control);
        }

        public void SetNoteText(Control control, string text) => notes[control] = text;

        public void SetNoteLinkText(Control control, string text) => noteLinks[control] = text;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
