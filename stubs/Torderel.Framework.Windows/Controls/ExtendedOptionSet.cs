// Part of the replacement of the application framework Torderel.Framework: the option set (one radio button per item).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// A caption above a group of radio buttons, one per item of DataSource (or of Items), showing
    /// DisplayMember and standing for ValueMember. The buttons flow downwards and wrap into columns.
    /// </summary>
    public class ExtendedOptionSet : CaptionedControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = true };
        private object dataSource;
        private IBindingList observedList;
        private string displayMember;
        private string valueMember;
        private int selectedIndex = -1;
        private object pendingValue;

        public ExtendedOptionSet()
        {
            Controls.Add(panel);
            Items = new ItemCollection(this);
            Size = new Size(200, 50);
        }

        public event EventHandler SelectedItemChanged;

        public event EventHandler SelectedValueChanged;

        protected override Control Inner => panel;

        protected override bool IsValueProperty(string propertyName) => propertyName == "SelectedValue";

        /// <summary>Items used when no DataSource is set.</summary>
        public ItemCollection Items { get; }

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (observedList != null)
                    observedList.ListChanged -= OnListChanged;
                dataSource = value;
                BindingSourceChain.Follow(value);
                observedList = value as IBindingList;
                if (observedList != null)
                    observedList.ListChanged += OnListChanged;
                Rebuild();
            }
        }

        public string DisplayMember
        {
            get => displayMember;
            set { displayMember = value; Rebuild(); }
        }

        public string ValueMember
        {
            get => valueMember;
            set { valueMember = value; Rebuild(); }
        }

        public int SelectedIndex
        {
            get => selectedIndex;
            set => Select(value);
        }

        public object SelectedItem => selectedIndex >= 0 && selectedIndex < Entries.Count ? Entries[selectedIndex] : null;

        [Bindable(true)]
        public object SelectedValue
        {
            get => SelectedItem == null ? null : ValueOf(SelectedItem);
            set
            {
                var entries = Entries;
                int index = -1;
                for (int i = 0; i < entries.Count; i++)
                    if (Equals(ValueOf(entries[i]), value))
                        index = i;
                pendingValue = index < 0 ? value : null;
                Select(index);
            }
        }

        private IList Entries
        {
            get
            {
                if (dataSource == null)
                    return Items;
                var list = ListBindingHelper.GetList(dataSource) as IList;
                return list ?? (dataSource as IEnumerable)?.Cast<object>().ToList() ?? (IList)new object[0];
            }
        }

        private object ValueOf(object item)
        {
            if (!string.IsNullOrEmpty(valueMember))
                return TypeDescriptor.GetProperties(item).Find(valueMember, true)?.GetValue(item);
            return item is ControlEntry entry ? entry.Value : item;
        }

        // As a list control does: an item without the DisplayMember property shows its ToString().
        private string TextOf(object item)
        {
            var property = string.IsNullOrEmpty(displayMember) ? null : TypeDescriptor.GetProperties(item).Find(displayMember, true);
            return Convert.ToString(property != null ? property.GetValue(item) : item);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged)
                Rebuild();
        }

        internal void Rebuild()
        {
            panel.SuspendLayout();
            foreach (Control c in panel.Controls.Cast<Control>().ToList())
                c.Dispose();
            var entries = Entries;
            for (int i = 0; i < entries.Count; i++)
            {
                int index = i;
                // Only the user's choice selects an option (Mono's radio buttons would check themselves on focus).
                // An option is a line of the font high, so the options fit the set's designed height in one column.
                var radio = new RadioButton { Text = TextOf(entries[i]), AutoSize = true, MaximumSize = new Size(0, FontHeight + 2), Margin = new Padding(3, 0, 12, 0), Checked = i == selectedIndex, AutoCheck = false };
                radio.Click += (s, e) => Select(index);
                panel.Controls.Add(radio);
            }
            panel.ResumeLayout();
            if (selectedIndex >= entries.Count)
                Select(-1);
            else if (pendingValue != null)
                SelectedValue = pendingValue;
        }

        private void Select(int index)
        {
            if (index == selectedIndex)
                return;
            selectedIndex = index;
            for (int i = 0; i < panel.Controls.Count; i++)
                ((RadioButton)panel.Controls[i]).Checked = i == index;
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public new bool Focus() => panel.Controls.Count > 0 ? panel.Controls[Math.Max(0, selectedIndex)].Focus() : base.Focus();

        public class ItemCollection : Collection<object>
        {
            private readonly ExtendedOptionSet owner;

            internal ItemCollection(ExtendedOptionSet owner) => this.owner = owner;

            public void AddRange(object[] items)
            {
                foreach (var item in items)
                    Items.Add(item);
                owner.Rebuild();
            }

            protected override void InsertItem(int index, object item)
            {
                base.InsertItem(index, item);
                owner.Rebuild();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                owner.Rebuild();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.Rebuild();
            }
        }
    }
}
